/*
 * Bundles a controller plugin with its size, color type and screen name into one argument object
 * whose readonly fields are set only in the constructor.
 */
using Zenrotro.Plugin;
using Zenrotro.Data;
using System.Drawing;
namespace Zenrotro
{
    public class ScreenSettingArgs
    {
        public readonly NodePlugin Controller;
        public readonly Size ControllerSize;
        public readonly ColorType ControllerColorType;
        public readonly string ScreenName;

        /// <summary>
        /// Stores each argument as given without checks, so a null plugin or name passes through.
        /// </summary>
        public ScreenSettingArgs( NodePlugin pi, Size size, ColorType color_type, string screen_name )
        {
            Controller = pi;
            ControllerSize = size;
            ControllerColorType = color_type;
            ScreenName = screen_name;
        }
    }
}
