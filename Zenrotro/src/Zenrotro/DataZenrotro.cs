/*
 * Supplies the option lists for video display and clear effects. Each entry pairs a d3d_index
 * number with a label translated through LanguageManager under the DynamicImage unit. Both lists
 * are rebuilt and translated again on every call, so after a language switch callers must fetch
 * them again to get the new labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenrotro.Translation;

namespace Zenrotro
{
    /// <summary>
    /// 视频特效数据
    /// </summary>
    public struct DynamicImageItem
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int d3d_index;

        /// <summary>
        /// 名字
        /// </summary>
        public string name;

        /// <summary>
        /// 转换成字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the translated label, which is the text a WinForms list control shows for an
            // item.
            return name;
        }
    }
    
    /// <summary>
    /// 视频播放器特效
    /// </summary>
    public class DynamicImage
    {
         /// <summary>
        /// 单例
        /// </summary>
        public static readonly DynamicImage Instance = new DynamicImage();

        /// <summary>
        /// Private, so Instance is the only DynamicImage object; the list builders are static and
        /// do not need it.
        /// </summary>
        private DynamicImage()
        {
 
        }

        /// <summary>
        /// 视频特效
        /// </summary>
        /// <returns></returns>
        public static List<DynamicImageItem> DispEffectList()
        {
            // Entry order is the display order: Random with d3d_index 25 comes first, followed by
            // indexes 0 through 19 in ascending order.
            List<DynamicImageItem> data = new List<DynamicImageItem>();
            DynamicImageItem item = new DynamicImageItem();

            // The one item variable is overwritten for each entry. DynamicImageItem is a struct,
            // so each Add stores its own copy and earlier entries keep their values.
            item.d3d_index = 25;
            // While no language is active, Tr returns this English source text unchanged.
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Random");
            data.Add(item);

            item.d3d_index = 0;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Immediate Show");
            data.Add(item);
            
            item.d3d_index = 1;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Move Left");
            data.Add(item);

            item.d3d_index = 2;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Move Right");
            data.Add(item);

            item.d3d_index = 3;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Move Up");
            data.Add(item);

            item.d3d_index = 4;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Move Down");
            data.Add(item);

            item.d3d_index = 5;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Cover Left");
            data.Add(item);

            item.d3d_index = 6;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Cover Right");
            data.Add(item);

            item.d3d_index = 7;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Cover Up");
            data.Add(item);

            item.d3d_index = 8;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Cover Down");
            data.Add(item);

            item.d3d_index = 9;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Top Left Cover");
            data.Add(item);

            item.d3d_index = 10;
            // Lookup matches the source text exactly, so a language file must key this entry
            // exactly as written here.
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Bottom Left Covert");
            data.Add(item);

            item.d3d_index = 11;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Top Right Cover");
            data.Add(item);

            item.d3d_index = 12;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Bottom Right Cover");
            data.Add(item);

            item.d3d_index = 13;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Open From Middle");
            data.Add(item);

            item.d3d_index = 14;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Up Down Open");
            data.Add(item);

            item.d3d_index = 15; 
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Close From Middle");
            data.Add(item);

            item.d3d_index = 16; 
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Up Down Close");
            data.Add(item);

            item.d3d_index = 17; 
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Gradual Change");
            data.Add(item);

            item.d3d_index = 18; 
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Horizontal Blinds");
            data.Add(item);

            item.d3d_index = 19; 
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Vertical Blinds");
            data.Add(item);
            // Twenty-one entries: index 25, then 0 through 19.
            return data;
        }

        /// <summary>
        /// 视频清除特效
        /// </summary>
        /// <returns></returns>
        public static List<DynamicImageItem> ClearEffectList()
        {
            // Same layout as DispEffectList, except that index 0 is labelled Immediate Clear and
            // index 20, Don't Clear Screen, is inserted right after it.
            List<DynamicImageItem> data = new List<DynamicImageItem>();
            DynamicImageItem item = new DynamicImageItem();

            item.d3d_index = 25;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Random");
            data.Add(item);

            item.d3d_index = 0;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Immediate Clear");
            data.Add(item);

            item.d3d_index = 20;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Don't Clear Screen");
            data.Add(item);

            item.d3d_index = 1;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Move Left");
            data.Add(item);

            item.d3d_index = 2;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Move Right");
            data.Add(item);

            item.d3d_index = 3;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Move Up");
            data.Add(item);

            item.d3d_index = 4;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Move Down");
            data.Add(item);

            item.d3d_index = 5;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Cover Left");
            data.Add(item);

            item.d3d_index = 6;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Cover Right");
            data.Add(item);

            item.d3d_index = 7;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Cover Up");
            data.Add(item);

            item.d3d_index = 8;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Cover Down");
            data.Add(item);

            item.d3d_index = 9;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Top Left Cover");
            data.Add(item);

            item.d3d_index = 10;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Bottom Left Covert");
            data.Add(item);

            item.d3d_index = 11;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Top Right Cover");
            data.Add(item);

            item.d3d_index = 12;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Bottom Right Cover");
            data.Add(item);

            item.d3d_index = 13;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Open From Middle");
            data.Add(item);

            item.d3d_index = 14;
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Up Down Open");
            data.Add(item);

            item.d3d_index = 15; 
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Close From Middle");
            data.Add(item);

            item.d3d_index = 16; 
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Up Down Close");
            data.Add(item);

            item.d3d_index = 17; 
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Gradual Change");
            data.Add(item);

            item.d3d_index = 18; 
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Horizontal Blinds");
            data.Add(item);

            item.d3d_index = 19; 
            item.name = LanguageManager.Instance.Tr("DynamicImage", "Vertical Blinds");
            data.Add(item);
            // Twenty-two entries: 25, 0, 20, then 1 through 19.
            return data;
        }
    }
}
