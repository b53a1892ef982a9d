/*
 * Int-backed render states, where RenderAll is 0, RenderUnfinish is 1 and RenderError is 2.
 */
namespace Zenrotro.Plugin
{
    public enum RenderState:int
    { 
        RenderAll,
        RenderUnfinish,
        RenderError,
    }
    
}
