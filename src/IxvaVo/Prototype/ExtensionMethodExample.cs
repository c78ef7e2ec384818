/*
 * Prototype helper whose Test ignores its argument and always returns the same two joined
 * literals.
 */
namespace IxvaVo.Prototype
{
    public static class ExtensionMethodExample
    {

        public static string Test(string inputstring)
        {
	
	        return "f"  + "hi";
        }
    
    }
}
