// Stand-in for the camera library DeCacheWeb behind Main1's "wc" (the photo page's camera), which
// is not available here. The program only ever stops the camera; no camera is attached on these
// machines and nothing starts one, so there is no capture for Stop to end.
namespace DeCacheWeb
{
    public class WebCam
    {
        public void Stop()
        {
        }
    }
}
