/*
 * Area renderer contract covering start or preview by render id, pause, stop, remove, resize
 * handling, PlayNext, a state property and a finish event.
 */
using System.Drawing;
namespace Zenrotro.Plugin
{
    public interface IAreaRender
    {
        void Start(uint render_id);
        void Pause();
        void Stop();
        void Remove();
        void SizeChanged(Size new_size);
        event AreaRenderFinishEventHandler OnAreaRenderFinish;

        void PlayNext();
        RenderState RenderState { get; }
        void Preview(uint render_id);
        
    }
}
