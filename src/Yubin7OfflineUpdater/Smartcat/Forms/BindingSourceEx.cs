/*
 * Binding source that passes each of its three constructors straight to the base class and adds
 * nothing else of its own.
 */
using System.ComponentModel;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class BindingSourceEx : Norroto.ElriZa.Core.Forms.BindingSourceExBase
    {
        public BindingSourceEx() : base()
        {

        }

        public BindingSourceEx(object dataSource, string dataMember) : base(dataSource, dataMember)
        {

        }



        public BindingSourceEx(System.ComponentModel.IContainer container) : base(container)
        {

        }

    }
}
