/*
 * Checks that PointItem's CSV header and data line share one column order.
 */
using FCTerm2;
using Xunit;

public class PointItemTests
{
    [Fact]
    public void CsvHeaderAndLineFollowTheSameColumns()
    {
        Assert.Equal("Time,FBパルス位置,FGパルス位置,パルス偏差(FG/FBグループ2中),"
            + "サーボオン中,エラー発生中,異常信号発生中,動作中,加速中,定速中,減速中,位置決め完了通知,"
            + "サーボレディ,ゼロ速度中,位置プリセット完了", PointItem.TopCSVLine());

        // 0x85 sets Status0 bits 0, 2 and 7 (1,0,1,0,0,0,0,1); 0x05 gives Status1 1,0,1.
        var item = new PointItem { time = 12, CPosition = -300, FBPosition = 200, Diff = -500, Status0 = 0x85, Status1 = 0x05 };
        Assert.Equal("12,-300,200,-500,1,0,1,0,0,0,0,1,1,0,1", item.ToCSVLine());
    }
}
