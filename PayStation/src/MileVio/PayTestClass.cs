/*
 * Declares three static methods that take no arguments and have empty bodies.
 */
namespace MileVio
{
    public class PayTestClass
    {
        static void privatefunction()
        {
        }

        public static void publicfunction()
        {
        }

        static void staticfunction()
        {
        }
    }
}
