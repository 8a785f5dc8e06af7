/*
 * Group box subclass that adds nothing but the standard GroupBox toolbox icon; its constructor
 * only calls the base.
 */
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq.Expressions;
using Norroto.ElriZa.Core.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    [ToolboxBitmap(typeof(GroupBox))]
    public class GroupBoxEx : Norroto.ElriZa.Core.Forms.GroupBoxExBase
    {
        public GroupBoxEx() : base()
        {

        }

    }
}
