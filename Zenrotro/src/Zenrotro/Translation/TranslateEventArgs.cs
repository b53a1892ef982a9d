/*
 * Carries the newly active translator to Translated handlers; it is set once in the constructor
 * and read through Tr.
 */
using System;

namespace Zenrotro.Translation
{
    /// <summary>
    /// 翻译事件参数
    /// </summary>
    public class TranslateEventArgs : EventArgs
    {
        private ITr tr_;

        /// <summary>
        /// 翻译器
        /// </summary>
        public ITr Tr
        {
            get { return tr_; }
        }

        public TranslateEventArgs(ITr tr)
        {
            this.tr_ = tr;
        }
    }
}
