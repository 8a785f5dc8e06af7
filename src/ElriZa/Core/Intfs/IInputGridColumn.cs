/*
 * Declares per-column grid settings: whether cells take a tab stop and how the search icon is
 * shown.
 */
using Norroto.ElriZa.Core.EnumType;

namespace Norroto.ElriZa.Core.Intfs
{
    public interface IInputGridColumn
    {
        bool CellTabStop { get; set; }

        /// <summary>
        /// Auto is 0, so it is the default value of this property's type.
        /// </summary>
        DataGridViewColumnShowSearchIcon ShowSearchIcon { get; set; }
    }
}
