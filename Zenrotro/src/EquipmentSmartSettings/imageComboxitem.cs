/*
 * Pairs a display text with an image; ToString returns the text, so a list control shows it, while
 * the image stays public in Img.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EquipmentSmartSettings
{
    public class imageComboxitem
    {
        private string Text;
        public Image Img;
        public imageComboxitem(string text, System.Drawing.Image img)
        {
            Text = text;
            Img = img;
        }

        public override string ToString()//控件需要显示那个属性
        {
            return Text;
        }
    }
}
