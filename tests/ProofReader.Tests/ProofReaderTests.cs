/*
 * xUnit tests that write scripts into fresh temporary folders and run ProofReader's preview and
 * then ReadFile or ParseCampaignSettings on one instance. Each test checks the messages that
 * getErrors returns. Level bodies sit between a fixed nine-line header and a world-bounds line
 * plus an end, so expected line numbers start at 10. One test drives MainForm itself and pumps its
 * message loop until the parse finishes. A proofread's last message starts with its error count.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ProofReader.Tests
{
    public class ProofReaderTests
    {
        // Lines 1 to 9 of every test level; the body starts at line 10.
        static readonly String[] levelHeader =
        {
            "levelDesc = \"A small test level\"",
            "maxPlayers = 2",
            "player = {}",
            "player[0] =",
            "{",
            "    id = 0,",
            "    name = \"Player one\",",
            "}",
            "function DetermChunk()",
        };

        /// <summary>
        /// Each call uses its own random folder, so files written by different tests never collide.
        /// </summary>
        static String write(String fileName, params String[] lines)
        {
            // A dot in a folder name must not change the file type.
            String folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "my.mods");
            Directory.CreateDirectory(folder);
            String path = Path.Combine(folder, fileName);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// With an empty body this gives 11 lines: 9 of header, then the bounds line and the end.
        /// </summary>
        static String[] level(params String[] body)
        {
            ArrayList lines = new ArrayList(levelHeader);
            lines.AddRange(body);
            // The preview reports these as 20000, 10000, 20000 in x, z, y order. So the third
            // coordinate is checked against 20000 as y, and the second against 10000 as z.
            lines.Add("setWorldBoundsInner({0, 0, 0}, {20000, 10000, 20000})");
            lines.Add("end");
            return (String[])lines.ToArray(typeof(String));
        }

        static ArrayList proofreadLevel(params String[] body)
        {
            // The preview runs first, as in MainForm, so the instance holds the bounds before
            // ReadFile.
            ProofReader reader = new ProofReader(write("test.level", level(body)));
            reader.doPreview();
            reader.ReadFile();
            return reader.getErrors();
        }

        static ArrayList proofreadCampaign(params String[] lines)
        {
            ProofReader reader = new ProofReader(write("test.campaign", lines));
            reader.doPreview();
            reader.ParseCampaignSettings();
            return reader.getErrors();
        }

        [Fact]
        public void PreviewOfALevelGivesLinesAndWorldBounds()
        {
            ProofReader reader = new ProofReader(write("test.level", level()));
            // The line count is an int and the bounds are doubles, so the boxed values must match
            // both type and value.
            Assert.Equal(new object[] { 11, 20000.0, 10000.0, 20000.0 }, reader.doPreview());
            Assert.Contains("Worldbounds: 20000, 10000, 20000", reader.getErrors().ToArray());

            // The header alone has no bounds line, so the preview reports the missing-bounds
            // error.
            ProofReader noBounds = new ProofReader(write("test.level", levelHeader));
            noBounds.doPreview();
            Assert.Contains("No Worldbounds detected. Error 13.", noBounds.getErrors().ToArray());
        }

        [Fact]
        public void PreviewOfACampaignCountsMissionsButNotTheDeclaration()
        {
            ProofReader reader = new ProofReader(write("test.campaign", "Mission = {}", "Mission[1] = {", "}", "Mission[2] = {", "}"));
            Assert.Equal(new object[] { 5, 2 }, reader.doPreview());
        }

        [Fact]
        public void FileTypeIsTheFilesOwnExtension()
        {
            Assert.Equal("level", new ProofReader(write("a.level")).filetypelua);
            // The dotted folder "my.mods" does not count, and a name with no dot gives an empty
            // type.
            Assert.Equal("", new ProofReader(write("noextension")).filetypelua);
        }

        [Fact]
        public void ProofreadOfAGoodLevelEndsWithNoErrors()
        {
            ArrayList messages = proofreadLevel(
                "addSquadron(\"Alpha\", \"Hgn_Scout\", {100, 0, 100}, 1, {0.5, 0, 0}, 0, 0)",
                "createSOBGroup(\"GroupA\")",
                "addToSOBGroup(\"Alpha\", \"GroupA\")",
                "addPoint(\"StartPos0\", {0, 0, 0}, {0, 0, 0})",
                "addSphere(\"Sphere1\", {10, 0, 10}, 25000)",
                "",
                "addAsteroid(\"Asteroid_3\", {100, 0, 200}, 100, 0, 0, 0, 0)",
                "addCloud(\"c1\", \"Cloud\", {0, 0, 0}, {1, 1, 1, 1}, 0, 500)",
                "levelDesc = \"A second description line\"",
                "end",
                "function NonDetermChunk()",
                "fogSetActive(0)");
            Assert.StartsWith("0 error(s).", messages[messages.Count - 1].ToString());
        }

        [Fact]
        public void WindowProofreadsTheOpenedLevelWithItsBoundsTheSameWayTwice()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The sphere's x of 30000 exceeds the x-bound of 20000.
                form.openFile(write("test.level", level("addSphere(\"Sphere1\", {30000, 0, 10}, 500)")));
                // Each run reuses the previewed instance, so two runs must give the same list,
                // with no errors carried over.
                for (int run = 0; run < 2; run++)
                {
                    // Controls: Open..., Proofread, preview, progress bar, messages.
                    ((Button)form.Controls[1]).PerformClick();
                    // Open is re-enabled only by the timer tick that sees the thread has ended.
                    // DoEvents lets those ticks run on this thread.
                    while (form.Controls[0].Enabled == false)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                }
                ListBox.ObjectCollection messages = ((ListBox)form.Controls[4]).Items;
                // Second to last is the only error and last is the count, so the second run did
                // not add to the first run's errors.
                Assert.Equal("Error 13: line 10. Sphere \"Sphere1\"'s x-position is outside of the worldbounds.", messages[messages.Count - 2]);
                Assert.StartsWith("1 error(s).", messages[messages.Count - 1].ToString());
                Assert.Equal(((ProgressBar)form.Controls[3]).Maximum, ((ProgressBar)form.Controls[3]).Value);
            }
        }

        [Fact]
        public void ProofreadOfABrokenLevelListsAndCountsItsErrors()
        {
            String[] lines = level();
            lines[5] = "    id = 0";
            ProofReader reader = new ProofReader(write("test.level", lines));
            reader.doPreview();
            reader.ReadFile();
            ArrayList messages = reader.getErrors();
            Assert.Contains("Error 6: line 6. Expected ','. Last token read: '0'", messages.ToArray());
            Assert.StartsWith("1 error(s).", messages[messages.Count - 1].ToString());
        }

        [Fact]
        public void ProofreadOfACampaignReportsDirectoryAndMissionErrors()
        {
            ArrayList messages = proofreadCampaign(
                "Mission = {",
                "    directory = \"m01\"",
                "    directory = \"m01\", \"m02\"");
            Assert.Contains("Error 3: line 1. Table declaration statement incorrect.", messages.ToArray());
            Assert.Contains("Error 6: line 2. Expected ',', last token read: '\"m01\"'.", messages.ToArray());
            Assert.Contains("Error 7: line 3. The comma must end the line, last token read: '\"m02\"'.", messages.ToArray());
        }

        [Fact]
        public void DuplicateNamesAreFlaggedPerKind()
        {
            ArrayList messages = proofreadLevel(
                "addSphere(\"Same\", {10, 0, 10}, 500)",
                "addSphere(\"Same\", {10, 0, 10}, 500)",
                "createSOBGroup(\"Same\")",
                "createSOBGroup(\"Same\")");
            Assert.Contains("Error 19: line 11. Ambiguous name detected.", messages.ToArray());
            Assert.Contains("Error 20: line 13. Ambiguous name detected.", messages.ToArray());
            Assert.StartsWith("2 error(s).", messages[messages.Count - 1].ToString());
        }

        [Fact]
        public void AddToSOBGroupNeedsAnEarlierGroupAndSquadron()
        {
            ArrayList messages = proofreadLevel("addToSOBGroup(\"Alpha\", \"GroupA\")");
            Assert.Contains("Error 22: line 10. The Sobgroup \"GroupA\" was not found. Unable to add squadron to sobgroup.", messages.ToArray());
            Assert.Contains("Error 22: line 10. The squadron \"Alpha\" was not found. Unable to add to sobgroup.", messages.ToArray());
        }

        [Fact]
        public void PositionsBeyondTheWorldBoundsAreFlagged()
        {
            ArrayList messages = proofreadLevel(
                "addSquadron(\"Alpha\", \"Hgn_Scout\", {30000, 0, 0}, 0, {0, 0, 0}, 0, 0)",
                "addSphere(\"Sphere1\", {30000, 0, 10}, 500)",
                "addCloud(\"c1\", \"Cloud\", {0, 0, 30000}, {1, 1, 1, 1}, 0, 500)",
                "addPebble(\"Pebble_0\", {0, 20000, 0}, 0, 0, 0)",
                "addSalvage(\"Salvage\", {30000, 0, 0}, 100, 0, 0, 0, 0)");
            Assert.Contains("Error 13: line 10. Squadron \"Alpha\"'s x-position is outside of the worldbounds.", messages.ToArray());
            Assert.Contains("Error 13: line 11. Sphere \"Sphere1\"'s x-position is outside of the worldbounds.", messages.ToArray());
            Assert.Contains("Error 13: line 12. Cloud/DustCloud's y-position is outside of the worldbounds.", messages.ToArray());
            Assert.Contains("Error 13: line 13. Asteroid's z-position is outside of the worldbounds.", messages.ToArray());
            Assert.Contains("Error 13: line 14. Sphere's x-position is outside of the worldbounds.", messages.ToArray());
        }

        [Fact]
        public void SquadronOwnerAboveMaxPlayersIsFlagged()
        {
            // Owner 5 exceeds the header's maxPlayers of 2.
            ArrayList messages = proofreadLevel("addSquadron(\"Alpha\", \"Hgn_Scout\", {0, 0, 0}, 5, {0.5, 0, 0}, 0, 0)");
            Assert.Contains("Error 5: line 10. Squadron \"Alpha\"'s id is greater than the max players.", messages.ToArray());
        }

        [Fact]
        public void ArgumentCountsQuotesAndStrayEndsAreFlagged()
        {
            ArrayList messages = proofreadLevel(
                "fogSetEnd(500, 1)",
                "levelDesc = \"say \"hi\" now\"",
                "end");
            Assert.Contains("Error 16: line 10. One argument required, found 2", messages.ToArray());
            Assert.Contains("2 extra quote marks were found without escape characters. Error 16: line 11", messages.ToArray());
            Assert.Contains("Error 15: line 14. 'End' without 'function'.", messages.ToArray());
            Assert.StartsWith("3 error(s).", messages[messages.Count - 1].ToString());
        }

        [Fact]
        public void AMissingClosingBraceIsCounted()
        {
            // The brace is never closed before the parenthesis, and this counts as one error.
            ArrayList messages = proofreadLevel("addPebble(\"Pebble_0\", {10, 20, 30, 0, 0, 0)");
            Assert.Contains("Error 21: line 10. Expected '}', last token read: '0,", messages.ToArray());
            Assert.StartsWith("1 error(s).", messages[messages.Count - 1].ToString());
        }
    }
}
