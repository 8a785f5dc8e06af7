/*
 * Extends the shared import-row state with a per-record read status from its own enumeration,
 * starting at Success. Only derived classes or code in the same assembly can change the status,
 * because the setter is protected internal.
 */
namespace Norroto.ElriZa.Core.Entity
{
	public class ImportDataCsvEntityBase : ImportDataEntityBase
	{
        public enum RecordReadStatusList : int
        {
            Success = 0,
            CountUnder = 1,
            UnParse = 2,
        }

        public ImportDataCsvEntityBase()
        {
            this._recordReadStatus = ImportDataCsvEntityBase.RecordReadStatusList.Success;
        }
        
        private RecordReadStatusList _recordReadStatus;
        public RecordReadStatusList RecordReadStatus
        {
            get { return _recordReadStatus; }
            protected internal set { _recordReadStatus = value; }
        }
    }
}
