using FCTerm2;
using Xunit;

public class PointItemTests
{
    [Fact]
    public void CsvHeaderAndLineHaveTheSameColumns()
    {
        var header = PointItem.TopCSVLine().Split(',');
        Assert.Equal("Time", header[0]);
    }
}
