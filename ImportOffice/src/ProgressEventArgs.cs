/*
 * Carries export event data: either progress-bar numbers (minimum, maximum, step, position) or a
 * list of image paths. Each constructor fills one set and leaves the other at its default, which
 * is null for the list and 0 for the numbers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;



namespace ImportOffice
{
    [Serializable]
    public class ProgressEventArgs : EventArgs
    {
        private int minimum;
        private int maximum;
        private int step;
        private int position;
        private List<string> imagelist;
        private bool export_symbol;

        public int Maximum { get { return maximum; } set { maximum = value; } }
        public int Minimum { get { return minimum; } set { minimum = value; } }
        public int Position { get { return position; } set { position = value; } }
        public int Step { get { return step; } set { step = value; } }

        public List<string> ImageList { get { return imagelist; } set { imagelist = value; } }

        public ProgressEventArgs(int minimum, int maximum, int step, int position)
        {
            this.maximum = maximum;
            this.minimum = minimum;
            this.position = position;
            this.step = step;
        }

        /// <summary>
        /// With this constructor all progress values stay 0.
        /// </summary>
        public ProgressEventArgs(List<string> list)
        {
            imagelist = list;
        }  
    }
}
