using System;

using Zenrotro.Data;
using System.Drawing;
using Zenrotro.Translation;
using Zenrotro.Meta.V01;

namespace SceneNodePlugin
{
    /// <summary>
    /// Combo box entry pairing display text with an image; ToString returns only the text, so the
    /// list shows the text.
    /// </summary>
    public class imageComboxitem
    {
        string Text;
        public System.Drawing.Image Img;
        public imageComboxitem(string text, System.Drawing.Image img)
        {
            Text = text;
            Img = img;
        }
        public override string ToString()
        {
            return Text;
        }
    }
    class SceneNode : Scene
    {
        
        override public string Type
        {
            get { return "Scene"; }
        }

        /// <summary>
        /// A new program starts with looped playback, a colour background and frame settings at
        /// their first values.
        /// </summary>
        public SceneNode()
        {
            Name = LanguageManager.Instance.Tr("SceneNodePlugin","Program");
            Attributes["play_mode"] = "loop_time";
            Attributes["loop_time"] = 1;   
            // Stored as hours:minutes:seconds text, here thirty minutes.
            Attributes["fixed_time"] = "00:30:00";

            Attributes["background_mode"] = "color";
            Attributes["bg_color"] = 0;
            Attributes["bg_image"] = "";
            Attributes["alpha"] = 0;
            SetAttribute("frameSymbel", 0);
            SetAttribute("frameImage", "\\Image\\M1_0.bmp");
            SetAttribute("frameImageHeight",1);
            SetAttribute("frameSpeed", 1);
            SetAttribute("frameEffct", 0);
            SetAttribute("imageCombxindex", 0);
            GlobalScene = false;
        }
       
        public override Node Clone()
        {
            SceneNode node = new SceneNode();
            // An element with no tree node has no child elements to copy.
            if (tree_node_ != null)
            {
                for (int i = 0; i < tree_node_.Nodes.Count; ++i)
                {
                    // Tree nodes whose Tag is not a Node are skipped rather than cloned.
                    Node child = tree_node_.Nodes[i].Tag as Node;  
                    if (child != null)
                    {
                        Node cloneNode = child.Clone();
                        Node.SetTreenodeAttribute(tree_node_.Nodes[i], cloneNode);
                    }
                }
            }
           
            Copy(node);
            return node;
        }
    }
}
