/*
 * Runs the built Example program as a child process and writes three lines of held key names to
 * its standard input. Each RightArrow frame moves Player +1 on x and the LeftArrow frame moves it
 * back. Player, with queue 2000, is drawn before Glass, with queue 3000.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

public class ExampleTests {
    [Fact]
    public void ExamplePlaysTheHostOneFramePerLine() {
        var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll")) {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using var example = Process.Start(start);
        example.StandardInput.Write("RightArrow\nRightArrow\nLeftArrow\n");
        // Closing standard input makes ReadLine return null, which ends the frame loop so the
        // process exits.
        example.StandardInput.Close();
        var lines = example.StandardOutput.ReadToEnd().TrimEnd().Split('\n');
        example.WaitForExit();

        Assert.Equal(new[] {
            "frame 1: Horizontal 1, Player at (1, 0, 0), draw order: Player, Glass",
            "frame 2: Horizontal 1, Player at (2, 0, 0), draw order: Player, Glass",
            "frame 3: Horizontal -1, Player at (1, 0, 0), draw order: Player, Glass"
        }, lines);
    }
}
