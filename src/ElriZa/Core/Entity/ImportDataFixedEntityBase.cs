/*
 * Adds a per-record read status to the shared import-row state, with its own enumeration separate
 * from the Csv one. The status starts at Success, and only derived classes or same-assembly code
 * can change it.
 */
namespace Norroto.ElriZa.Core.Entity
{
	public class ImportDataFixedEntityBase : ImportDataEntityBase
	{
        public enum RecordReadStatusList : int
        {
            Success = 0,
            NullLine = 1,
            LengthOver = 2,
            LengthUnder = 3,
        }

        public ImportDataFixedEntityBase()
        {
            this._recordReadStatus = ImportDataFixedEntityBase.RecordReadStatusList.Success;
        }

        private RecordReadStatusList _recordReadStatus;
        public RecordReadStatusList RecordReadStatus
        {
            get { return _recordReadStatus; }
            protected internal set { _recordReadStatus = value; }
        }
    }
}
