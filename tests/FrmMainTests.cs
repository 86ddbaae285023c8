/*
 * Runs FrmMain against the real local-machine registry, so the expected device names assume those
 * keys exist on the test machine. The INI path is redirected to a temp folder for each test.
 */
using System.IO;
using OPOSSet;
using Xunit;

public class FrmMainTests
{
    /// <summary>
    /// xUnit creates a new instance for each fact, so every test starts with its own folder and no
    /// INI file.
    /// </summary>
    private string Folder = Directory.CreateDirectory(Path.GetTempPath() + Path.GetRandomFileName()).FullName;

    public FrmMainTests()
    {
        // Set before any FrmMain is built, because its constructor reads this path.
        Program.PATH_OPOS_INI = Folder + "\\OposSetup.ini";
    }

    [Fact]
    public void ListsRegisteredDevicesOfDefaultClasses()
    {
        FrmMain form = new FrmMain();
        Assert.Equal(2, form.Lists[0].Items.Count);
        Assert.Equal("display1", form.Lists[1].Items[0]);
        Assert.Equal("drawer1", form.Lists[2].Items[0]);
    }

    [Fact]
    public void SaveKeepsChosenDevices()
    {
        FrmMain form = new FrmMain();
        form.Show();
        form.Lists[0].SelectedItem = "printer2";
        form.Lists[2].SelectedItem = "drawer1";
        form.BtnSave.PerformClick();
        // A second form re-reads the INI written by the click, checking the round trip.
        form = new FrmMain();
        Assert.Equal("printer2", form.Lists[0].SelectedItem);
        Assert.Equal("drawer1", form.Lists[2].SelectedItem);
    }

    [Fact]
    public void ClassWithoutKeyGetsEmptyList()
    {
        // The first class has no registry key, and "Cash Drawer" is looked up as CashDrawer.
        File.WriteAllText(Folder + "/OposSetup.ini", "[OPOS]\r\nDeviceClass=Scanner;Cash Drawer\r\n");
        FrmMain form = new FrmMain();
        Assert.Empty(form.Lists[0].Items);
        Assert.Single(form.Lists[1].Items);
    }
}
