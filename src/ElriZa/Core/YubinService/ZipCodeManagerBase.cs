/*
 * Defines a template for postal lookups. The public methods create an empty list and pass it by
 * reference to an abstract hook, which may fill it or replace it. A hook that leaves the list
 * alone yields an empty list; the result is null only if a hook assigns null.
 */
namespace Norroto.ElriZa.Core.YubinService
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Norroto.ElriZa.Core.YubinService.Entity;

    public abstract class ZipCodeManagerBase<entityType>
    {
        protected ZipCodeManagerBase()
        {
        }

        public List<ZipCodeEntity> GetByAddressEntList(string address)
        {
            List<ZipCodeEntity> entitylist = new List<ZipCodeEntity>();
            this.GetByAddress(address, ref entitylist);
            return entitylist;
        }

        public List<ZipCodeEntity> GetByZipCdEntList(string zip7code)
        {
            List<ZipCodeEntity> entitylist = new List<ZipCodeEntity>();
            this.GetByZip7Code(zip7code, ref entitylist);
            return entitylist;
        }

        protected abstract void GetByAddress(string address, ref List<ZipCodeEntity> entitylist);
        protected abstract void GetByZip7Code(string zip7code, ref List<ZipCodeEntity> entitylist);
    }
}
