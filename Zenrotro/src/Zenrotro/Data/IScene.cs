/*
 * A controller that can also return the index of an Area.
 */
namespace Zenrotro.Data
{
    public interface IScene:IController
    {
        int IndexOf(Area area);
    }
}
