/*
 * Relays three callbacks from the garlezo.__SPKQJ2 interface to an AxSPKQJ2 instance. Each
 * callback packs its arguments into a mutable argument object and passes it to the matching
 * RaiseOn method on that instance. For the two input callbacks, the ref values are copied into the
 * object before raising and read back afterwards, so whatever the handlers leave in respond and
 * sTxt becomes the callback's output. The progress callback has no ref parameters, so nothing
 * flows back. Warning 1591 is disabled because several public members have no XML documentation.
 */
#pragma warning disable 1591

namespace Axgarlezo
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    /// <summary>ID通用通讯的事件参数类型。</summary>
    public class __SPKQJ2_InputEventEvent
    {
        /// <summary>strNote 参数。</summary>
        public string strNote;
        /// <summary>respond 参数。</summary>
        public short respond;
        
        /// <summary>创建 <see cref="__SPKQJ2_InputEventEvent"/>
        /// 类的新实例。</summary>
        /// <param name="strNote" type="string" />
        /// <param name="respond" type="short" />
        public __SPKQJ2_InputEventEvent(string strNote, short respond)
        {
            // The fields are public and writable so handlers can change respond, which the
            // multicaster reads back after raising.
            this.strNote = strNote;
            this.respond = respond;
        }
    }
    
    /// <summary>ID通用通讯的事件参数类型。</summary>
    public class __SPKQJ2_InputEventReEvent
    {
        /// <summary>strNote 参数。</summary>
        public string strNote;
        /// <summary>respond 参数。</summary>
        public short respond;
        /// <summary>sTxt 参数。</summary>
        public string sTxt;
        
        /// <summary>创建 <see cref="__SPKQJ2_InputEventReEvent"/>
        /// 类的新实例。</summary>
        /// <param name="strNote" type="string" />
        /// <param name="respond" type="short" />
        /// <param name="sTxt" type="string" />
        public __SPKQJ2_InputEventReEvent(string strNote, short respond, string sTxt)
        {
            this.strNote = strNote;
            this.respond = respond;
            this.sTxt = sTxt;
        }
    }
    
    /// <summary>ID通用通讯的事件参数类型。</summary>
    public class __SPKQJ2_ProgressEventEvent
    {
        /// <summary>strNote 参数。</summary>
        public string strNote;
        /// <summary>nCount 参数。</summary>
        public int nCount;
        /// <summary>allCount 参数。</summary>
        public int allCount;
        
        /// <summary>创建 <see cref="__SPKQJ2_ProgressEventEvent"/>
        /// 类的新实例。</summary>
        /// <param name="strNote" type="string" />
        /// <param name="nCount" type="int" />
        /// <param name="allCount" type="int" />
        public __SPKQJ2_ProgressEventEvent(string strNote, int nCount, int allCount)
        {
            this.strNote = strNote;
            this.nCount = nCount;
            this.allCount = allCount;
        }
    }
    
    /// <summary>
    /// With ClassInterfaceType.None, COM clients see only the interfaces the class implements, here
    /// garlezo.__SPKQJ2, and no generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxSPKQJ2EventMulticaster : garlezo.__SPKQJ2
    {
        /// <summary>
        /// Set once by the constructor; each callback raises its event on this instance and also
        /// passes it as the sender.
        /// </summary>
        private AxSPKQJ2 parent;
        
        public AxSPKQJ2EventMulticaster(AxSPKQJ2 parent)
        {
            this.parent = parent;
        }
        
        public virtual void InputEvent(string strNote, ref short respond)
        {
            __SPKQJ2_InputEventEvent inputEvent = new __SPKQJ2_InputEventEvent(strNote, respond);
            this.parent.RaiseOnInputEvent(this.parent, inputEvent);
            // If handlers leave the field alone, the caller gets its original respond value back
            // unchanged.
            respond = inputEvent.respond;
        }
        
        public virtual void InputEventRe(string strNote, ref short respond, ref string sTxt)
        {
            __SPKQJ2_InputEventReEvent inputEventRe = new __SPKQJ2_InputEventReEvent(strNote, respond, sTxt);
            this.parent.RaiseOnInputEventRe(this.parent, inputEventRe);
            respond = inputEventRe.respond;
            // Both ref values are written back only after the raise call returns.
            sTxt = inputEventRe.sTxt;
        }
        
        public virtual void ProgressEvent(string strNote, int nCount, int allCount)
        {
            __SPKQJ2_ProgressEventEvent progressEvent = new __SPKQJ2_ProgressEventEvent(strNote, nCount, allCount);
            this.parent.RaiseOnProgressEvent(this.parent, progressEvent);
        }
    }
}
