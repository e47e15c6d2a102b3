/*
 * Checks that INI-style text read through TableManager.ReadFile answers lookups by section and
 * key, with an empty string for anything missing. It also checks that TableManager serves named
 * tables from a bundle file once Init has finished, and that InitOK stays false when no bundle
 * exists. Each bundle test first points PlayerLoop.DataRoot at a new temp folder and then calls
 * Table.SetTableName, so that Table.m_TableBundlePath lies under that folder.
 */
using System;
using System.IO;
using System.Threading;
using GCGame.Table;
using UnityEngine;
using Xunit;

public class TableTests
{
    [Fact]
    public void IniTextReadsBackBySectionAndKey()
    {
        Table table = new Table();
        // The text mixes \r\n and \n line endings and includes a line starting with ';'. Values
        // that hold ';', '=' or '&' must come back whole, as the login asserts show.
        table.m_File = TableManager.ReadFile("[version]\r\nstring=1.2.0\r\n; a comment\n[uiswitch]\nzipmsg=1\nenterable=0\n[login]\nstring=LT_FREE;a_s__uc\nurl=http://h/p?a=1&b=2\n");

        // Only the three bracketed headers count as sections; the ';' line adds none.
        Assert.Equal(3, table.GetIniCount());
        Assert.Equal("1.2.0", table.GetIniData("version", "string"));
        Assert.Equal("0", table.GetIniData("uiswitch", "enterable"));
        Assert.Equal("LT_FREE;a_s__uc", table.GetIniData("login", "string"));
        Assert.Equal("http://h/p?a=1&b=2", table.GetIniData("login", "url"));
        // A missing section or a missing key both give "", not null.
        Assert.Equal("", table.GetIniData("nosuch", "string"));
        Assert.Equal("", table.GetIniData("version", "nosuch"));
    }

    [Fact]
    public void TablesComeFromTheDownloadedBundleOnceItIsLoaded()
    {
        // A unique folder per test keeps one run from picking up another run's bundle file.
        PlayerLoop.DataRoot = Path.Combine(Path.GetTempPath(), "table-tests-" + Guid.NewGuid().ToString("N"));
        Table.SetTableName();
        Directory.CreateDirectory(Path.GetDirectoryName(Table.m_TableBundlePath));
        // Each "=== text name" header starts a table of that name, and the INI text up to the next
        // header belongs to it.
        File.WriteAllText(Table.m_TableBundlePath, "=== text globalconf\n[yuanBaoBiLi]\nValue=10\n=== text map_name\n[1]\nname=Town\nenter_lv=1\n[2]\nname=Field\n");

        TableManager.Get().Init();
        // InitOK can turn true later than Init returns, so the test polls up to 200 times at 5 ms
        // each, roughly one second.
        for (int i = 0; i < 200 && !TableManager.Get().InitOK(); i++)
        {
            Thread.Sleep(5);
        }

        Assert.True(TableManager.Get().InitOK());
        Assert.Equal("10", TableManager.Get().GetTableFrom("globalconf").GetIniData("yuanBaoBiLi", "Value"));
        Table maps = TableManager.Get().GetTableFrom("map_name");
        // A repeated lookup by the same name returns the same instance.
        Assert.Same(maps, TableManager.Get().GetTableFrom("map_name"));
        Assert.Equal(2, maps.GetIniCount());
        Assert.Equal("Field", maps.GetIniData("2", "name"));
        // An unknown table name gives an empty table rather than null.
        Assert.Equal(0, TableManager.Get().GetTableFrom("nosuch").GetIniCount());
    }

    [Fact]
    public void InitOKStaysFalseWhileTheBundleIsMissing()
    {
        PlayerLoop.DataRoot = Path.Combine(Path.GetTempPath(), "table-tests-" + Guid.NewGuid().ToString("N"));
        Table.SetTableName();

        TableManager.Get().Init();
        // Waits so that any loading work has time to run before InitOK is checked.
        Thread.Sleep(50);

        Assert.False(TableManager.Get().InitOK());
    }
}
