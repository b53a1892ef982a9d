using System;
using Zenrotro.Plugin;
using Zenrotro;
using System.Dynamic;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing.Imaging;

namespace ImportOffice
{
    /// <summary>
    /// Arguments carry progress reports from a long-running conversion.
    /// </summary>
    [Serializable]
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

}
