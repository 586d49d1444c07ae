/*
 * Checks that the event multicaster built on an AxSPKQJ2 reader turns an InputEventRe call into
 * the reader's own InputEventRe event, with the reader as sender and the note passed through. It
 * also checks that respond and sTxt set by the handler come back through the ref arguments.
 */
using Axgarlezo;
using Xunit;

namespace SafeBodyguard.Tests
{
    public class InteropTests
    {
        [Fact]
        public void SPKQJ2MulticasterRaisesInputEventReFromWrapperAndReturnsHandlerAnswer()
        {
            AxSPKQJ2 reader = new AxSPKQJ2();
            object sender = null;
            string note = null;
            reader.InputEventRe += (s, e) => { sender = s; note = e.strNote; e.respond = 1; e.sTxt = "OK"; };
            short respond = 0;
            string sTxt = "";

            new AxSPKQJ2EventMulticaster(reader).InputEventRe("0000010012345678", ref respond, ref sTxt);

            Assert.Same(reader, sender);
            Assert.Equal("0000010012345678", note);
            Assert.Equal(1, respond);
            Assert.Equal("OK", sTxt);
        }
    }
}
