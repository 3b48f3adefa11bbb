// Shared constants.
public static class GlobalDefine
{
    public static class DefineUtil
    {
        public const uint UINT_ZERO = 0;
    }
}

// Imported by Player and Prop, which take nothing from them.
namespace ARPG.Common { }
namespace ARPG.Resource { }
