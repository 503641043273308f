using System.Drawing;
using System.Windows.Forms;
using Bralerio.PelvaFen.Clients;
using Bralerio.PelvaFen.Properties;

namespace Bralerio.PelvaFen.Design
{
    /// <summary>
    /// Węzeł modułu klientów w drzewie programu.
    /// </summary>
    public class ClientsTreeNode : Milanix.CommonComponents.CamelotModuleTreeNode
    {
        public ClientsTreeNode(string pKatalogKsef) : base(new ClientsNode(pKatalogKsef)) { }

        public override int AddImage(ref ImageList pImageList)
        {
            string sKey = System.Guid.NewGuid().ToString();
            // The image list keeps its own copy, so the icon read here is released at once.
            using (Icon icon = new Icon(Resources.IClient, 16, 16))
                pImageList.Images.Add(sKey, icon);
            return pImageList.Images.IndexOfKey(sKey);
        }
    }
}
