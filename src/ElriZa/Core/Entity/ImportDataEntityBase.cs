/*
 * Carries the row bookkeeping that the Csv, Excel and Fixed import entity bases inherit: a read
 * row number and skip and error flags. A new instance starts at row 0 with both flags false. Each
 * setter is protected internal, so only derived classes or code in the same assembly can change
 * these values.
 */
namespace Norroto.ElriZa.Core.Entity
{
	public class ImportDataEntityBase
	{
        public ImportDataEntityBase()
        {
            _readRowNo = 0;
            _isSkipRow = false;
            _isErrorRow = false;
        }

        private int _readRowNo;
        public int ReadRowNo
        {
            get { return _readRowNo; }
            protected internal set { _readRowNo = value; }
        }

        private bool _isSkipRow;
        public bool IsSkipRow
        {
            get { return _isSkipRow; }
            protected internal set { _isSkipRow = value; }
        }        
        
        private bool _isErrorRow;
        public bool IsErrorRow
        {
            get { return _isErrorRow; }
            protected internal set { _isErrorRow = value; }
        }
	}
}
