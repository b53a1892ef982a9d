/*
 * Frame renderer contract with a rectangle, a settable layer, a finish flag, a render id, start,
 * pause, stop and remove, and two calls that take an index.
 */
using System.Drawing;

namespace Zenrotro.Plugin
{
    public interface IFrameRender
    {
        Rectangle Rect { get; }
        int Layer { get; set; }
        bool IsFinish { get; }
        void RenderFinish(int picture_index);
        void Stop();
        void Pause();
        void Previous(int index);
        void Start();
        void Remove();
        uint RenderId { get; }
    }
}
