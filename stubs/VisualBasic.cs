// 代替: Microsoft.VisualBasic.dll のスタンドイン (Debian の Mono には無い).
// CreateColorTable が呼ぶ Information.RGB だけを持つ.
namespace Microsoft.VisualBasic.FileIO
{
}

namespace Microsoft.VisualBasic
{
    public sealed class Information
    {
        /// <summary>
        /// RGB値 = red + green*256 + blue*65536
        /// </summary>
        public static int RGB(int red, int green, int blue)
        {
            return red + green * 256 + blue * 65536;
        }
    }
}
