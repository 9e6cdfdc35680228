/*
 * Holds one monitor sample and writes it as a CSV row whose 15 columns match the header from
 * TopCSVLine: time, command position, feedback position, deviation, then eight Status0 bits and
 * three Status1 bits.
 */
using System.Text;

namespace FCTerm2
{
    /// <summary>
    /// モニタの1サンプル。時刻、位置、偏差とステータスのビット。
    /// </summary>
    public class PointItem
    {
        public long time { get; set; }
        public byte Status0 { get; set; }
        public byte Status1 { get; set; }
        public int CPosition { get; set; }
        public int FBPosition { get; set; }
        public int Diff { get; set; }

        /// <summary>
        /// CSVのヘッダー行：時刻、3つの位置、Status0のbit0～7、Status1のbit0～2の名称
        /// </summary>
        public static string TopCSVLine()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("{0},{1},{2},{3}", Properties.Resources.csvTime, Properties.Resources.CPosition, Properties.Resources.FBPosition, Properties.Resources.Deviation);
            for (int i = 0; i < 8; i++)
            {
                // Column names are looked up by built keys Status0bit0 to Status0bit7; a key
                // missing from the resources gives null, which appends nothing and leaves that
                // header cell empty.
                sb.Append(',').Append(Properties.Resources.ResourceManager.GetString("Status0bit" + i, Properties.Resources.Culture));
            }
            for (int i = 0; i < 3; i++)
            {
                sb.Append(',').Append(Properties.Resources.ResourceManager.GetString("Status1bit" + i, Properties.Resources.Culture));
            }
            return sb.ToString();
        }

        /// <summary>
        /// ヘッダーと同じ列の並び。ステータスの各ビットは0か1。
        /// </summary>
        public string ToCSVLine()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("{0},{1},{2},{3}", time, CPosition, FBPosition, Diff);
            for (int i = 0; i < 8; i++)
            {
                // Bit i is shifted to the lowest place and masked, so Status0 = 5 gives
                // 1,0,1,0,0,0,0,0, least significant bit first.
                sb.Append(',').Append((Status0 >> i) & 1);
            }
            for (int i = 0; i < 3; i++)
            {
                // Only bits 0 to 2 of Status1 are written, matching the three header columns;
                // higher bits are dropped.
                sb.Append(',').Append((Status1 >> i) & 1);
            }
            return sb.ToString();
        }
    }
}
