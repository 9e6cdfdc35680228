/*
 * Checks the DataSetting parameter model by its outward behavior: an attribute's value lives in
 * its context's parameter list and falls back to the default, and edits raise change events on
 * both collection and context. Range and conversion checks yield the limit and conversion
 * messages, and localization text travels between attributes and per-culture CSV files. Each
 * LocalizationTests instance gets its own temporary directory, which xUnit creates for every test
 * and Dispose deletes with its contents.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DataSetting;
using Xunit;

public class AttributeValueTests
{
    [Fact]
    public void MissingEntryFallsBackToDefaultAndAWriteCreatesIt()
    {
        // With no "10-0" entry yet, Value reads the default, and the first write must add the
        // entry to the context.
        var ctx = new ParameterContext();
        var a = new ParameterAttribute { ID = "10-0", Default = "7" };
        ctx.Attributes.Add(a);

        Assert.Equal("7", a.Value);
        a.Value = "9";
        Assert.Equal("9", ctx.Parameters["10-0"].Value);
    }

    [Fact]
    public void ChangeParameterReachesCollectionAndContextListeners()
    {
        var list = new AttributeCollection { new ParameterAttribute { ID = "A", Default = "1" } };
        var ctx = new ParameterContext();
        ctx.Attributes = list;
        ChangeParameterArg fromList = null, fromContext = null;
        list.ChangeParameter += e => fromList = e;
        ctx.ChangeParameter += e => fromContext = e;

        // One edit must reach both handlers with the same argument object, holding the old and new
        // text.
        list[0].Value = "2";

        Assert.Same(fromList, fromContext);
        Assert.Same(list[0], fromContext.Attribute);
        Assert.Equal("1", fromContext.OldValue);
        Assert.Equal("2", fromContext.NewValue);
    }
}

public class ParameterAttributeTests
{
    /// <summary>
    /// Value is kept in the owning context's Parameters, as the first test shows, so attributes
    /// whose Value is used join a context here.
    /// </summary>
    static ParameterAttribute InContext(ParameterAttribute a)
    {
        new ParameterContext().Attributes.Add(a);
        return a;
    }

    static ParameterAttribute Selecter(string value)
    {
        var a = InContext(new ParameterAttribute { ID = "S", EditType = ParameterEditType.Selecter, Default = "2" });
        a.SelectLists.Add(new ParameterSelectList { SelectionValue = "1", Name = "one" });
        a.SelectLists.Add(new ParameterSelectList { SelectionValue = "2", Name = "two" });
        a.Value = value;
        return a;
    }

    [Fact]
    public void RangeRules()
    {
        var dec = InContext(new ParameterAttribute { ID = "D", Min = -10, Max = 10 });
        var minority = InContext(new ParameterAttribute { ID = "M", EditType = ParameterEditType.MinorityDecEdit, Min = 0, Max = 1 });
        // Limits are inclusive, so 10 passes with an empty message; the default edit type rejects
        // 1.5 as unconvertible, while MinorityDecEdit takes decimals, so 0.5 passes and 1.01
        // exceeds Max 1.
        var cases = new[]
        {
            Tuple.Create(dec, "10", ""),
            Tuple.Create(dec, "11", "最大値を超えています"),
            Tuple.Create(dec, "-11", "最小値を下回っています"),
            Tuple.Create(dec, "1.5", "正しく変換できません"),
            Tuple.Create(minority, "0.5", ""),
            Tuple.Create(minority, "1.01", "最大値を超えています"),
            Tuple.Create(minority, "-0.01", "最小値を下回っています"),
            Tuple.Create(minority, "x", "正しく変換できません"),
        };
        foreach (var c in cases)
        {
            c.Item1.Value = c.Item2;
            Assert.Equal(c.Item3, c.Item1.ValueError);
            Assert.Equal(c.Item3, c.Item1.GetRestrictionMessage());
            // A conversion failure has a message but does not count as out of range.
            Assert.Equal(c.Item3 == "最大値を超えています" || c.Item3 == "最小値を下回っています", c.Item1.IsOutOfRange);
        }
    }

    [Fact]
    public void InfoAndDefaultRowDetails()
    {
        var number = new ParameterAttribute { Max = 100, Min = 0, Unit = "ms", Default = "10" };
        Assert.Equal("10ms", number.DefaultRowDetails);
        // Info joins max, min and default, each followed by Unit and a space; number is in no
        // context, so neither text needs one.
        Assert.Equal("最大値=100ms 最小値=0ms 初期値=10ms ", number.Info);

        var select = Selecter("1");
        // A selecter shows its default as "[value : name]" from the matching selection, and its
        // Info has no limits; a default matching no selection gives "?".
        Assert.Equal("[2 : two]", select.DefaultRowDetails);
        Assert.Equal("初期値=[2 : two] ", select.Info);
        select.Default = "3";
        Assert.Equal("?", select.DefaultRowDetails);
    }

    [Fact]
    public void SelectedIndexBothWays()
    {
        var a = Selecter("2");
        Assert.Equal(1, a.SelectedIndex);

        a.SelectedIndex = 0;
        Assert.Equal("1", a.Value);
        // -1 leaves Value as it was, while a Value matching no selection reads back as -1.
        a.SelectedIndex = -1;
        Assert.Equal("1", a.Value);

        a.Value = "5";
        Assert.Equal(-1, a.SelectedIndex);
    }

    [Fact]
    public void RowDetailsTexts()
    {
        var a = InContext(new ParameterAttribute("Gain") { ID = "G", Default = " 10 ", Max = 20 });
        a.LocalizeName = "ゲイン";
        var details = new RowDetailsContext(a);

        // NameText puts the localized name first and the constructor's name in parentheses;
        // DefaultText trims the spaces around the default.
        Assert.Equal("ゲイン (Gain)", details.NameText);
        Assert.Equal("初期値=10", details.DefaultText);
        a.Value = "21";
        Assert.Equal("最大値を超えています", details.RestrictionMessage);
    }
}

public class LocalizationTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly CultureInfo ja = new CultureInfo("ja-JP");

    public LocalizationTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    string Profile { get { return Path.Combine(dir, "drive.profile"); } }
    string Csv { get { return Path.Combine(dir, "drive.ja-JP.csv"); } }

    static ParameterAttribute Attribute()
    {
        var a = new ParameterAttribute("Mode") { ID = "A" };
        a.SelectLists.Add(new ParameterSelectList { SelectionValue = "1", Name = "one" });
        return a;
    }

    [Fact]
    public void OpenLocalizationFileReadsTabAndCommaLinesBesideTheProfile()
    {
        // Expected: tab and comma both split fields, a leading apostrophe is dropped from key and
        // name, a line with no name (C) adds nothing, and a repeated key (A) keeps its first line.
        File.WriteAllLines(Csv, new[]
        {
            "'ParameterAttributeA\tUser\t'名前A\tヘルプA",
            "'ParameterAttributeB,User,名前B",
            "ParameterAttributeC,User",
            "ParameterAttributeA,User,二番目",
        });

        // The CSV is found beside the profile, named by the profile's base name and the culture
        // name.
        var dic = AttributeCollection.OpenLocalizationFile(Profile, ja);

        Assert.Equal(new[] { "ParameterAttributeA", "ParameterAttributeB" }, dic.Keys.ToArray());
        Assert.Equal("名前A", dic["ParameterAttributeA"].Name);
        Assert.Equal("ヘルプA", dic["ParameterAttributeA"].Help);
        Assert.Equal("名前B", dic["ParameterAttributeB"].Name);
        Assert.Null(dic["ParameterAttributeB"].Help);
        // A profile with no CSV beside it gives an empty dictionary, not an error.
        Assert.Empty(AttributeCollection.OpenLocalizationFile(Path.Combine(dir, "none.profile"), ja));
    }

    [Fact]
    public void AdaptationLocalizationUsesNestedKeys()
    {
        var a = Attribute();
        // Keys are "ParameterAttribute" plus the ID, with "ParameterSelectList" plus the selection
        // value appended for a selection.
        var dic = new System.Collections.Generic.SortedList<string, LocalizationData>
        {
            { "ParameterAttributeA", new LocalizationData { Name = "モード", Help = "説明" } },
            { "ParameterAttributeAParameterSelectList1", new LocalizationData { Name = "一" } },
        };

        a.AdaptationLocalization(dic);

        Assert.Equal("モード", a.LocalizeName);
        Assert.Equal("説明", a.LocalizeHelp);
        Assert.Equal("1 : 一", a.SelectLists[0].Display);
    }

    [Fact]
    public void MakeLocalizationFileWritesKeysThatATranslationApplies()
    {
        var list = new AttributeCollection { Attribute() };
        list.MakeLocalizationFile(Csv);
        var lines = File.ReadAllLines(Csv);
        // Keys are written with a leading apostrophe and the column User but no name, so adding a
        // third column as the translation must round-trip.
        Assert.Equal(new[] { "'ParameterAttributeA,User", "'ParameterAttributeAParameterSelectList1,User" }, lines);

        File.WriteAllLines(Csv, lines.Select((l, i) => l + ",訳" + i));
        var read = new AttributeCollection { Attribute() };
        read[0].AdaptationLocalization(AttributeCollection.OpenLocalizationFile(Profile, ja));

        Assert.Equal("訳0", read[0].LocalizeName);
        Assert.Equal("訳1", read[0].SelectLists[0].LocalizeName);
    }

    [Fact]
    public void ParameterCollectionLoadAndIndexer()
    {
        var path = Path.Combine(dir, "values.fcm");
        File.WriteAllText(path, "<?xml version=\"1.0\"?><ArrayOfParameter>"
            + "<Parameter><Value>-5</Value><ID>10-0</ID></Parameter>"
            + "<Parameter><Value>3</Value><ID>12-1</ID></Parameter></ArrayOfParameter>");

        var values = ParameterCollection.Load(path);

        Assert.Equal("-5", values["10-0"].Value);
        Assert.Equal(3, values["12-1"].IntValue);
        // An unknown ID throws, and so does loading a missing file.
        Assert.ThrowsAny<Exception>(() => values["99-0"]);
        Assert.ThrowsAny<Exception>(() => ParameterCollection.Load(Path.Combine(dir, "none.fcm")));
    }
}
