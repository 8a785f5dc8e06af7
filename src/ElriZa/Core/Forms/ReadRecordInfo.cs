/*
 * Declares an empty class that has only a parameterless constructor and no other members.
 */
namespace Norroto.ElriZa.Core.Forms
{
    public class ReadRecordInfo
    {
        public ReadRecordInfo()
        {
        }
    }
}
