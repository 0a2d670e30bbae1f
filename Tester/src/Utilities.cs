
/*
 * Declares an empty class Utilities with default internal access and no members.
 */
namespace Tester
{
	class Utilities
	{
	}



}
