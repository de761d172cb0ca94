/*
 * Checks Memorizer, the static key-value save store, against a fresh temporary file for each test.
 * The tests cover values and arrays kept in memory, a Base64 save that is written only once
 * check_data is set, an old plain "key,value" file read back, and emptying both the file and the
 * list. Each test starts from an empty list with oldData cleared, because the store's state
 * outlives a test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// Memorizer and the managers keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MemorizerTests : IDisposable
{
    public MemorizerTests()
    {
        // A random file name keeps each test's save apart from the real save and from the other
        // tests.
        Memorizer.SAVE_FILEPATH = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Memorizer.list = new Dictionary<string, string>();
        SaveDataCheckManager.oldData = false;
    }

    public void Dispose()
    {
        // File.Delete does nothing when no file exists, as after a test whose save never wrote
        // one.
        File.Delete(Memorizer.SAVE_FILEPATH);
    }

    [Fact]
    public void KeepsValuesAndArraysInMemory()
    {
        Memorizer.SetString("name", "a");
        Memorizer.SetString("name", "b");
        Assert.True(Memorizer.HasKey("name"));
        Assert.False(Memorizer.HasKey("other"));
        Assert.Equal("b", Memorizer.GetString("name"));

        Memorizer.SetBoolArray("flags", new bool[] { true, false, true });
        Assert.Equal(new bool[] { true, false, true }, Memorizer.GetBoolArray("flags"));

        Memorizer.SetArray("counts", new int[] { 3, 4 });
        // Two stored values are expected back as three, with a zero at the end.
        Assert.Equal(new int[] { 3, 4, 0 }, Memorizer.GetArray<int>("counts"));
    }

    [Fact]
    public void SavesAsBase64OnlyWithCheckDataAndLoadsItBack()
    {
        Memorizer.SetString("gold", "1,2");
        Memorizer.Save();
        // Without check_data, the save is expected to write no file at all.
        Assert.False(File.Exists(Memorizer.SAVE_FILEPATH));

        Memorizer.SetString("check_data", "1");
        Memorizer.Save();
        // The stored value holds a comma, so a file with no comma shows the text was written as
        // Base64, whose alphabet has no commas.
        Assert.DoesNotContain(",", File.ReadAllText(Memorizer.SAVE_FILEPATH));

        Dictionary<string, string> saved = Memorizer.list;
        Memorizer.list = new Dictionary<string, string>();
        Memorizer.Load();
        Assert.Equal(saved, Memorizer.list);
        Assert.False(SaveDataCheckManager.oldData);
    }

    [Fact]
    public void LoadsAnOldPlainFileAndLeavesItsKeysOutOfSave()
    {
        // The file mixes CRLF and LF line ends, has a line with no comma and repeats a key. The
        // expected list has two keys, keeps everything after the first comma and takes the first
        // "old_level".
        File.WriteAllText(Memorizer.SAVE_FILEPATH, "old_gold,1,2\r\nno comma\nold_level,3\nold_level,4\n");
        Memorizer.Load();
        Assert.True(SaveDataCheckManager.oldData);
        Assert.Equal(2, Memorizer.list.Count);
        Assert.Equal("1,2", Memorizer.GetString("old_gold"));
        Assert.Equal("3", Memorizer.GetString("old_level"));

        Memorizer.SetString("check_data", "1");
        Memorizer.Save();
        // A plain save is expected to write only check_data; keys from the old file come back only
        // with Save(true).
        Assert.Equal("check_data,1" + Environment.NewLine, Base64.DecodeToString(File.ReadAllText(Memorizer.SAVE_FILEPATH)));

        Memorizer.Save(true);
        Assert.Contains("old_gold,1,2", Base64.DecodeToString(File.ReadAllText(Memorizer.SAVE_FILEPATH)));
    }

    [Fact]
    public void DeleteAllEmptiesTheFileAndTheList()
    {
        Memorizer.SetString("check_data", "1");
        Memorizer.Save();
        Memorizer.DeleteAll();
        Assert.Equal(string.Empty, File.ReadAllText(Memorizer.SAVE_FILEPATH));
        Assert.Empty(Memorizer.list);
    }
}
