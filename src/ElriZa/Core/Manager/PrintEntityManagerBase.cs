/*
 * Declares an abstract reader that turns a search value into results.
 */
namespace Norroto.ElriZa.Core.Manager
{
    public abstract class PrintEntityManagerBase<searchEntity, resultEntitys>
    {
        public abstract resultEntitys ReadPrintEntityList(searchEntity sEntity);
    }
}
