using System.Windows.Forms;
using Zenrotro.Data;
using Zenrotro.Plugin;

namespace TabelEdit
{
    /// <summary>
    /// The right panel of a table area: TabelMainForm, loaded with the area's table file when the
    /// area is selected and saving it when another node is selected or the programme plays.
    /// </summary>
    class TabelClient : INodeClient
    {
        public Form Client
        {
            get { return TabelMainForm.Instance; }
        }

        public void Init(Node node)
        {
            TabelMainForm.Instance.LoadEditTabelFile(node.GetAttribute2String("tabelFilePath"), node);
        }

        public void Finish()
        {
            TabelMainForm.Instance.SaveFile();
        }
    }
}
