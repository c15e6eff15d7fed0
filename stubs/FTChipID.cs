// 代替: FTDI社 FTChipIDNet.dll (USBドングルのライセンス確認) のスタンドイン.
// ドングルが挿さっていない状態を表す. シリアル番号は決して返さない.
namespace FTChipIDNet
{
}

namespace FTChipID
{
    public static class ChipID
    {
        /// <summary>
        /// index番目のデバイスのシリアル番号. デバイスが無いので空文字を返す
        /// </summary>
        public static void GetDeviceSerialNumber(int index, ref string serial, int length)
        {
            serial = "";
        }
    }
}
