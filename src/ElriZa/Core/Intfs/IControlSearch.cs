/*
 * Declares a control that runs a search through ControlSearchExcute, with ControlSearchMode
 * choosing the kind of search. It raises searching, searched, user-search and semi-auto events,
 * and a LabelExBase can be passed to SearchIconClickAddHandler.
 */
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core.Intfs
{
    public interface IControlSearch
    {
        /// <summary>
        /// All four delegates are nested types, named from outside as
        /// IControlSearch.ControlSearchedEventHandler and so on.
        /// </summary>
        public delegate void ControlSearchedEventHandler(object sender, ControlSearchedEventArgs e);

        public delegate void ControlSearchingEventHandler(object sender, ControlSearchingEventArgs e);

        public delegate void SemiAutoSearchEventHandler(object sender, SemiAutoSearchEventArgs e);

        public delegate void UserControlSearchEventHandler(object sender, UserControlSearchEventArgs e);

        event ControlSearchingEventHandler ControlSearching;

        event ControlSearchedEventHandler ControlSearched;

        event UserControlSearchEventHandler UserControlSearch;

        event SemiAutoSearchEventHandler SemiAutoSearch;

        ControlSearchModeList ControlSearchMode { get; set; }

        /// <summary>
        /// Has only a getter, so the interface gives callers no way to assign a different object.
        /// </summary>
        EasySearchWindowParams EasySearchParams { get; }

        void ControlSearchExcute();

        void SearchIconClickAddHandler(LabelExBase ctl);
    }
}
