/*
 * Empty base class with only a parameterless constructor and no state.
 */
namespace Norroto.ElriZa.Core.Entity
{
	public class DatabaseEntityBase
	{
        public DatabaseEntityBase() {}
    }
}
