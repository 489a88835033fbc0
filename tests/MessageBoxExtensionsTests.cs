/*
 * Tests MessageBoxExtensions with xUnit by showing real boxes. Each test checks the returned
 * DialogResult, and some also read a window style back through user32. The timeout tests pass a
 * millisecond count and expect (DialogResult)32000.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using WinFormsExtensions;
using Xunit;

public class MessageBoxExtensionsTests
{
    [DllImport("user32.dll")]
    private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    private static int Style => GetWindowLong(IntPtr.Zero, -16);

    [Fact]
    public void ShowTopMostReturnsAnswerOfTopmostBox()
    {
        Assert.Equal(DialogResult.Yes, MessageBoxExtensions.ShowTopMost("m", "t", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
        Assert.Equal(0x50024, Style);
    }

    [Fact]
    public void ShowTopMostWithoutIsTopMostLeavesTopmostOut()
    {
        Assert.Equal(DialogResult.Retry, MessageBoxExtensions.ShowTopMost("m", "t", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, false));
        Assert.Equal(0x10015, Style);
    }

    [Fact]
    public void TimeoutClosesBoxOfBothOverloads()
    {
        Assert.Equal((DialogResult)32000, MessageBoxExtensions.ShowTopMost("m", "t", 0, 0, 100));
        Assert.Equal((DialogResult)32000, MessageBoxExtensions.ShowTopMost("m", "t", 0, 0, true, 100));
    }

    [Fact]
    public void RemoveIconClearsNoFocusBitOfBoxThatIsUp()
    {
        // The box runs on its own thread with a 2000 ms timeout. This leaves the test thread free
        // to call RemoveIconFromMessageBox while the box is up, and the box still closes by
        // itself.
        var box = new Thread(() => MessageBoxExtensions.ShowTopMost("m", "MessageBox", 0, (MessageBoxIcon)8, 2000));
        box.Start();
        MessageBoxExtensions.RemoveIconFromMessageBox();
        Assert.True(box.IsAlive);
        Assert.Equal(0x50000, Style);
        box.Join();
    }

    [Fact]
    public void RemoveIconGivesUpWithoutBox()
    {
        var watch = Stopwatch.StartNew();
        MessageBoxExtensions.RemoveIconFromMessageBox();
        // With no box up, the call still returns, but only after at least 4 s and within 10 s.
        Assert.InRange(watch.ElapsedMilliseconds, 4000, 10000);
    }
}
