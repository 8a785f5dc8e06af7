/*
 * Excel import entity base that adds nothing to the inherited row state.
 */
namespace Norroto.ElriZa.Core.Entity
{
	public class ImportDataExcelEntityBase : ImportDataEntityBase
	{
        public ImportDataExcelEntityBase()
        {
        }
    }
}
