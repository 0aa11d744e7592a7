/*
 * An empty class with only a parameterless constructor.
 */
namespace Common
{

	public class Class1
	{

		public Class1()
		{
		}

	}
}
