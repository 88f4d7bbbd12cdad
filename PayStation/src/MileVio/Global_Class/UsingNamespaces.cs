// Namespaces and classes that some files name only in a using line; nothing in them is used.
namespace MileVio.ABS_License
{
    internal static class ABS_License
    {
    }
}

namespace ListboxDragDrop
{
    internal static class ListboxDragDrop
    {
    }
}

namespace ADODB
{
    internal static class ADODB
    {
    }
}

namespace MileVio.Global_Class
{
    public static class CSharpVBConv
    {
    }
}

namespace MileVio
{
    public static class Global_Main_GC
    {
    }
}
