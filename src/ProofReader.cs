/*
 * Proofreads game script files line by line and records its findings as text messages plus an
 * error count. doPreview scans the whole file once for its line count and, for a level file, the
 * world bounds. Running it first gives ReadFile a line count to report and gives ParseLevel bounds
 * to check positions against. ReadFile resets the counters and parses level files with ParseLevel,
 * which checks each line against expected call shapes and table structure. ParseCampaignSettings
 * runs a smaller set of checks on campaign lines. Messages collect in one list returned by
 * getErrors.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;

namespace ProofReader
{
    /// <summary>
    /// One instance serves one file. The path, the open reader and the extension are fixed by the
    /// constructor. The message list, error count, line counter and world bounds are shared by the
    /// methods below. A parse reads the reader to its end and closes it, and the next parse reopens
    /// the file from the start through the ObjectDisposedException path.
    /// </summary>
    class ProofReader
    {
        /// <summary>
        /// Messages in the order they were produced, mixing headers, findings and errors; getErrors
        /// hands out this same instance. ReadFile clears it, so the constructor's header and
        /// anything doPreview added before ReadFile are gone once a parse starts.
        /// </summary>
        private ArrayList errorstr = new ArrayList();
        /// <summary>
        /// Compared with "level" and "campaign" to choose which checks run. Any other extension
        /// makes ReadFile turn the file down and makes doPreview return only a line count.
        /// </summary>
        public string filetypelua = "";
        /// <summary>
        /// 1-based number of the last line the running parse has read, used in the parse messages
        /// and returned by getProgress. ReadFile sets it to 0, but ParseCampaignSettings only adds
        /// to it, so without ReadFile first its numbers continue from an earlier parse.
        /// </summary>
        public int linenumber;
        /// <summary>
        /// Reader shared by the constructor, ReadFile and both parse methods. Each parse closes it
        /// at the end, and so does ReadFile when it turns a file down. The parse methods open a
        /// fresh reader when reading from a closed one throws. doPreview opens its own reader
        /// instead.
        /// </summary>
        private StreamReader sr;
        /// <summary>
        /// Path given to the constructor, kept so doPreview and the reopen paths of the parse
        /// methods can open the file again.
        /// </summary>
        private String readfile;
        /// <summary>
        /// Set to true only at the end of ParseLevel and never set back, so it shows that at least
        /// one level parse on this instance has finished.
        /// </summary>
        public bool bIsDone = false;
        /// <summary>
        /// Number of problems reported since the last ReadFile. The branches that add an "Error"
        /// message add one here, and ParseLevel's closing summary reports the total.
        /// </summary>
        private int errors = 0;
        /// <summary>
        /// Total line count from the last doPreview. ReadFile writes it into the "Lines:" header,
        /// where it reads 0 if doPreview has not run.
        /// </summary>
        public int g_lines = 0;
        private int g_missions = 0;
        /// <summary>
        /// Inner world bounds as x, z and y, left at 0 until doPreview finds a bounds line with a
        /// nonzero x. ParseLevel takes an x of 0 to mean there are no bounds and then skips every
        /// position check.
        /// </summary>
        private double worldbound_x = 0;
        private double worldbound_z = 0;
        private double worldbound_y = 0;


        //Open and read the file to initialise
        public ProofReader(String luafile)
        {
            readfile = luafile;
            // The reader is opened here, so a missing or locked file makes the constructor throw.
            // The file stays open until ReadFile or a parse closes it.
            sr = new StreamReader(luafile);
            // The extension is the file's own, without its dot, so "maps/alpha.level" gives "level".
            filetypelua = Path.GetExtension(luafile).TrimStart(Convert.ToChar("."));
            linenumber = 0;
            // ReadFile clears the list before any parse, so this header is only seen if getErrors
            // is read before ReadFile runs.
            errorstr.Add("ProofReading file: " + luafile);
        }

        /// <summary>
        /// Entry point for a full check. It clears the error count, the line counter and the
        /// message list, then writes the file type and the line count left by doPreview before
        /// parsing. Only the level extension is parsed here. For any other extension the shared
        /// reader is closed and a message box is shown, and ParseCampaignSettings is not called
        /// from here.
        /// </summary>
        public void ReadFile()
        {
            linenumber = 0;
            errors = 0;
            errorstr.Clear();
            if (filetypelua == "level")
            {
                errorstr.Add("Filetype: level");
                // g_lines is only set by doPreview, so this header is 0 unless doPreview ran first
                // on this instance.
                errorstr.Add("Lines: " + g_lines);
                ParseLevel();
            }
            else
            {
                // Closing here means a later ParseLevel or ParseCampaignSettings call gets
                // ObjectDisposedException on its first read and reopens the file from the start.
                sr.Close();
                MessageBox.Show("Cannot proofread file!");
            }
            
        }

        /// <summary>
        /// Quick pass over the whole file that returns a collection whose first item is always the
        /// line count. For a level file, x, z and y of the world bounds follow. For a campaign file
        /// the mission count follows, and for other extensions nothing follows. It also sets
        /// g_lines, the bound fields and g_missions, and adds a bounds message or error to the
        /// list.
        /// </summary>
        public Collection<object> doPreview()
        {
            Collection<object> results = new Collection<object>();
            int linenumberp = 0;
            // The bounds stay 0 unless a bounds line parses. The end of the method uses x being 0
            // to decide that none was found.
            double x = 0, z = 0, y = 0;
            String line = "", rawLine;
            String word;
            int linenowb = 0;
            // Starts true and only turns false when a bounds line is found but its values cannot
            // be read. linenowb then holds that line's number.
            bool worldboundsexist = true;
            int missions = 0;
            // This local reader hides the field of the same name, so doPreview never moves or
            // closes the shared reader. It is closed at the end of the method.
            StreamReader sr = new StreamReader(readfile);

            while ((line = sr.ReadLine()) != null)
            {
                linenumberp += 1;
                rawLine = line;
                line = cStringFunctions.stripBrackets(line);
                String[] splitLine;
                // The first word is taken from the bracket-stripped line, so it is compared
                // without any bracket that was attached to the name.
                word = cStringFunctions.getWord(line, 1);
                if (filetypelua == "level")
                {
                    if (word == "setWorldBoundsInner")
                    {
                        line = cStringFunctions.stripChar(line, ",");
                        splitLine = line.Split();
                        ArrayList freeOfSpace = cStringFunctions.removeWhiteSpaceFromArray(splitLine);
                        try
                        {
                            x = Convert.ToDouble(freeOfSpace[4]);
                            z = Convert.ToDouble(freeOfSpace[5]);
                            y = Convert.ToDouble(freeOfSpace[6]);
                        }
                        catch (Exception)
                        {
                            linenowb = linenumberp;
                            worldboundsexist = false;
                        }
                       
                    }
                }
                else if (filetypelua == "campaign")
                {
                    if (word == "Mission")
                    {
                        // A line counts when its first word is Mission, unless the unstripped line
                        // is exactly the declaration "Mission = {}". So "Mission = {}" followed by
                        // two other lines starting with the word Mission gives 2.
                        if (rawLine != "Mission = {}")
                        {
                            missions++;
                        }
                    }
                }
            }

            if (filetypelua == "level")
            {
                // A parsed x of 0 counts as no bounds. If a bounds line was seen but could not be
                // read, the message gives its number; otherwise the file is reported as having no
                // bounds line at all. In both cases the bound fields keep their earlier values,
                // which are 0 on a fresh instance.
                if (x == 0)
                {
                    if (worldboundsexist == false)
                    {
                        errorstr.Add("Could not detect Worldbounds at line " + linenowb);
                        errors++;
                    }
                    else
                    {
                        errorstr.Add("No Worldbounds detected. Error 13.");
                        errors++;
                    }
                }
                else
                {
                    // Only here are the bound fields written, and that is what turns on the
                    // position checks in ParseLevel. For example, values 20000, 15000 and 10000
                    // produce "Worldbounds: 20000, 15000, 10000".
                    errorstr.Add("Worldbounds: " + x + ", " + z + ", " + y);
                    worldbound_x = x;
                    worldbound_y = y;
                    worldbound_z = z;
                }
            }



            // The count includes every line read, blank and comment lines among them.
            g_lines = linenumberp;
            results.Add(linenumberp);
            if (filetypelua == "level")
            {
                results.Add(x);
                results.Add(z);
                results.Add(y);
            }
            else if (filetypelua == "campaign")
            {
                results.Add(missions);
                g_missions = missions;
            }
            sr.Close();
            return results;
        }

        /// <summary>
        /// Returns linenumber, the number of lines the running parse has read. Compared with
        /// g_lines it gives progress: 250 of 1000 lines is a quarter. Only ReadFile resets it.
        /// </summary>
        public int getProgress()
        {
            return linenumber;
        }

        /// <summary>
        /// Reads the shared reader to its end and checks each stripped line by its first word.
        /// Player table lines are checked for commas, braces and ids, and function and end lines
        /// track whether the code is inside a function. Other lines have brackets and commas
        /// stripped and are matched against known add and set calls. For these it checks word
        /// counts, brace and bracket counts, commas, quotes and positions. Names are remembered
        /// across lines so duplicates and unknown references can be reported.
        /// </summary>
        public void ParseLevel()
        {
            //Level variables
            int maxPlayers = 0;
            // isInFunction is true between a function line and its end line. isInPlayer turns on
            // once a player line is seen. isEntryOpen is true between a player entry's opening and
            // closing brace. These carry across lines and drive errors 4, 8, 12 and 15 and the
            // brace form of error 20.
            bool isInFunction = false;
            bool isInPlayer = false;
            bool isEntryOpen = false;
            // Names seen so far in this parse, one list per kind; sphere names go into salvage.
            // The lists fill in file order, so addToSOBGroup only finds groups and squadrons
            // declared on earlier lines.
            ArrayList squadrons = new ArrayList();
            ArrayList salvage = new ArrayList();
            ArrayList cameras = new ArrayList();
            ArrayList SOBgroups = new ArrayList();

            bool worldBoundsExist = false;
            //If worldbounds doesn't exist then don't do any validation
            if (worldbound_x != 0)
            {
                worldBoundsExist = true;
            }

            
            string line;
            //Begin reading the level file
            try
            {
                // After a previous parse or ReadFile has closed the reader, ReadLine throws
                // ObjectDisposedException. The file is then opened again, so a repeated parse
                // starts from the first line.
                line = sr.ReadLine();
            }
            catch (ObjectDisposedException)
            {
                sr = new StreamReader(readfile);
                line = sr.ReadLine();
            }
            String name = "";
            int skippedLines = 0;
            // Counts lines starting with "--" that are not debug markers. These lines are also
            // added to skippedLines, which the summary reports as skipped.
            int comments = 0;
            // Counts the quote marks of the current levelDesc line.
            int descriptionQuotes = 0;

            while (line != null)
            {
                // The stripping is applied before anything else, so the exact comparisons such as
                // "player = {}" and the EndsWith checks below act on the stripped line. The
                // counter goes up before any check, so messages carry the number of the line being
                // checked.
                line = cStringFunctions.stripLeading(line);
                line = cStringFunctions.stripEnding(line);
                linenumber += 1;

                String first2;
                try
                {
                    // Lines shorter than two characters, blank ones included, make Substring
                    // throw. first2 then becomes empty, so such lines can never be taken for a
                    // comment.
                    first2 = line.Substring(0, 2);
                }
                catch (ArgumentOutOfRangeException)
                {
                    first2 = "";
                }
                
                // The first word is read from the line as it stands, brackets included. Names such
                // as maxPlayers, player, id and function match only when that word is exactly the
                // name. A first word that still carries a bracket or argument matches none of them
                // and reaches the final else branch.
                String function = cStringFunctions.getWord(line, 1);

                if (function == "levelDesc")
                {
                    errorstr.Add("Level Description identified.");
                    descriptionQuotes = 0;
                    // The line must end with the closing quote. The error quotes the last word,
                    // whose position comes from getLength.
                    if (line.EndsWith("\"") == false)
                    {
                        int length = cStringFunctions.getLength(line);
                        errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant, last token read: '" + cStringFunctions.getWord(line, length) + "'");
                        errors++;
                    }

                    for (int i = 0; i < line.Length; i++)
                    {
                        char character = line[i];

                        if (character == Convert.ToChar("\""))
                        {
                            // A quote escaped with a backslash is not counted. The loop reads
                            // line[i - 1], which relies on the line never starting with a quote,
                            // and that holds because it starts with "levelDesc".
                            if (line[i - 1] != Convert.ToChar("\\"))
                            {
                                descriptionQuotes++;
                            }
                           
                        }
                    }
                    // A well-formed description has only its opening and closing quote, so a count
                    // of 3 or more is reported with the surplus. levelDesc = "A "big" map" has 4
                    // unescaped quotes and reports 2 extra. A count of 1 is left to the
                    // end-of-line check above.
                    if (descriptionQuotes >= 3)
                    {
                        errorstr.Add((descriptionQuotes - 2) + " extra quote marks were found without escape characters. Error 16: line " + linenumber);
                        errors++;
                    }
                }
                else if (function == "maxPlayers")
                {
                    errorstr.Add("Reading maxPlayers");
                    // The value is the third word, as in maxPlayers = 4, and a non-integer value
                    // throws out of ParseLevel. Until this line is read maxPlayers is 0, so any id
                    // or owner of 0 or more on an earlier line is reported as too high.
                    maxPlayers = Convert.ToInt32(cStringFunctions.getWord(line, 3));
                }
                else if (function == "player")
                {
                    // Apart from the exact declaration "player = {}", a line whose first word is
                    // player must have "=" as its third word. Either way isInPlayer turns on, and
                    // the indexed form in the final else branch checks it before reporting Error
                    // 4.
                    if (line != "player = {}")
                    {
                        if (cStringFunctions.getWord(line, 3) != "=")
                        {
                            errorstr.Add("Error 3: line " + linenumber);
                            errors++;
                        }
                    }
                    isInPlayer = true;
                }

                else if (function == "{")
                {
                    // A lone opening brace starts a player entry only outside a function. A second
                    // one before the first is closed gives Error 20 and leaves the entry open.
                    // Inside a function it gives Error 12 and the entry state does not change.
                    if (isInFunction == false)
                    {
                        if (isEntryOpen == false)
                        {
                            isEntryOpen = true;
                        }
                        else
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Expected '}'. Last token read: '" + line + "'");
                            errors++;
                        }
                    }
                    else
                    {
                        errorstr.Add("Error 12: line " + linenumber + ". You cannot start a table without an 'add...(' call.");
                        errors++;
                    }
                }

                //Player table
                else if (function == "id")
                {
                    // An id line should end with a comma. When it does not, the character three
                    // from the end separates the cases. In "id = 0, }" that character is the comma
                    // and the final "}" closes the entry on the same line, which is Error 18. A
                    // comma followed by two other characters is Error 7, and any other ending is
                    // Error 6, naming the last character.
                    if (line.EndsWith(",") == false)
                    {
                        if (line[line.Length - 3] == Convert.ToChar(","))
                        {
                            if (line[line.Length - 1] == Convert.ToChar("}"))
                            {
                                errorstr.Add("Error 18: line " + linenumber + ". You must place a closing bracket '}' on a new line.");
                                errors++;
                            }
                            else
                            {
                                int length = cStringFunctions.getLength(line); 
                                errorstr.Add("Error 7: line " + linenumber + ". The comma ',' must end the line. Last token read: '" + cStringFunctions.getWord(line, length));
                                errors++;
                            }
                        }
                        else 
                        {
                            errorstr.Add("Error 6: line " + linenumber + ". Expected ','. Last token read: '" + line[line.Length - 1]+ "'");
                            errors++;
                        }
                    }
                    String id = cStringFunctions.getWord(line, 3);
                    // The check treats ids as 0-based. With maxPlayers = 4, ids 0 to 3 pass, and 4
                    // gives 4 + 1 > 4, which is Error 5. The third word must be an integer or
                    // Convert.ToInt32 throws.
                    if (Convert.ToInt32(id) + 1 > maxPlayers)
                    {
                        errorstr.Add("Error 5: line " + linenumber + ". Player id is greater than maxPlayers.");
                        errors++;
                    }

                }

                //Name, resources, startPos, raceID
                else if (function == "name" || function == "resources" || function == "startPos" || function == "raceID")
                {
                    // These entry fields follow the same comma rules as the id line, without the
                    // range check.
                    if (line.EndsWith(",") == false)
                    {
                        if (line[line.Length - 3] == Convert.ToChar(","))
                        {
                            if (line[line.Length - 1] == Convert.ToChar("}"))
                            {
                                errorstr.Add("Error 18: line " + linenumber + ". You must place a closing bracket '}' on a new line.");
                                errors++;
                                // Here Error 18 also closes the entry, because the "}" ending this
                                // line ends the player table. The id branch leaves the entry open
                                // in the same case.
                                isEntryOpen = false;
                            }
                            else
                            {
                                int length = cStringFunctions.getLength(line); 
                                errorstr.Add("Error 7: line " + linenumber + ". The comma ',' must end the line. Last token read: '" + cStringFunctions.getWord(line, length));
                                errors++;
                            }
                        }
                        else 
                        {
                            errorstr.Add("Error 6: line " + linenumber + ". Expected ','. Last token read: '" + line[line.Length - 1] + "'");
                            errors++;
                        }
                    }
                }
                else if (function == "}")
                {
                    // A closing brace with no open entry is Error 8. Otherwise it closes the
                    // entry, so the next "{" may open a new one.
                    if (isEntryOpen == false)
                    {
                        errorstr.Add("Error 8: line " + linenumber + ". Expected '{'. Last token read: '" + line[line.Length - 1] + "'");
                        errors++;
                    }
                    else
                        isEntryOpen = false;
                }

                //other stuff
                else if (function == "function")
                {
                    // isInFunction turns on whatever the name is, so an unknown function still
                    // needs its end. The second word is compared with its brackets, so only
                    // "DetermChunk()" and "NonDetermChunk()" are accepted.
                    isInFunction = true;
                    name = cStringFunctions.getWord(line, 2);
                    if (name == "DetermChunk()")
                    {
                        errorstr.Add("DetermChunk() identified");
                    }
                    else if (name == "NonDetermChunk()")
                    {
                        errorstr.Add("NonDetermChunk() identified");
                    }
                    else
                    {
                        errorstr.Add("Error 21: The function " + name + " is not part of a level file.");
                        errors++;
                    }
                    // A function starting while a player entry is open reports the missing brace.
                    // It also closes the entry, so later braces are judged from a clean state.
                    if (isEntryOpen == true)
                    {
                        errorstr.Add("Error 20: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(line, 1) + "'");
                        errors++;
                        isEntryOpen = false;
                    }

                        
                }
                else if (function == "end")
                {
                    // An end outside any function is Error 15. Only one level is tracked: the
                    // first end closes the function, so a second end right after it is reported.
                    if (isInFunction == false)
                    {
                        errorstr.Add("Error 15: line " + linenumber + ". 'End' without 'function'.");
                        errors++;
                    }
                    isInFunction = false;
                }
                else if (first2 == "--")
                {
                    // Comment lines whose first word is --DEBUG are echoed with the text after the
                    // seven-character marker. So "--DEBUG spawn check" adds "Debug Comment:  spawn
                    // check".
                    if (cStringFunctions.getWord(line, 1) == "--DEBUG")
                    {
                        errorstr.Add("Debug Comment: " + line.Substring(7));
                    }
                    else
                    {
                        skippedLines++;
                        comments++;
                    }
                }
                else
                {
                    // rawLine is kept as read for counting brackets, commas and quotes. line is
                    // reduced to bare tokens for reading values.
                    String rawLine = line;
                    line = cStringFunctions.stripBrackets(line);
                    // The call name is read again from the bracket-stripped line, and the branches
                    // below compare this word.
                    function = cStringFunctions.getWord(line, 1);
                    // Both comma values come from the raw line, and CommaPos supplies the
                    // positions listed in the extra-comma errors.
                    int numCommas = cStringFunctions.countTokens(rawLine, ",");
                    ArrayList commaPositions = cStringFunctions.CommaPos(rawLine);
                    line = cStringFunctions.stripChar(line, ",");
                    String[] splitArray = line.Split();
                    // freeOfSpace holds the cleaned words: brackets and commas stripped, the line
                    // split on whitespace, then passed through removeWhiteSpaceFromArray. Each
                    // call compares its count with an expected total of the call name plus its
                    // values, and reads values from it by index. freeOfSpace2 splits the raw line
                    // the same way, keeping braces and commas on their words, and shows where
                    // tables start and end.
                    ArrayList freeOfSpace = cStringFunctions.removeWhiteSpaceFromArray(splitArray);

                    String[] splitArray2 = rawLine.Split();
                    ArrayList freeOfSpace2 = cStringFunctions.removeWhiteSpaceFromArray(splitArray2);
                    try
                    {
                        // The cleaned word after the call name serves as the object's name, or as
                        // the group name for createSOBGroup. A line with only one cleaned word
                        // leaves it empty.
                        name = freeOfSpace[1].ToString();
                    }
                    catch (Exception)
                    {
                        name = "";
                    }
                   


                    // Counts of single characters on the raw line. An odd quote count means a
                    // string is left open. The brace and bracket counts are compared with the
                    // number each call shape needs.
                    int curlysOpen = cStringFunctions.countTokens(rawLine, "{");
                    int curlysClose = cStringFunctions.countTokens(rawLine, "}");
                    int parenOpen = cStringFunctions.countTokens(rawLine, "(");
                    int parenClose = cStringFunctions.countTokens(rawLine, ")");
                    int nonValidQuotes = cStringFunctions.countTokens(rawLine, "\"");
                    
                    String tablePropL = "";
                    String tablePropR = "";
                    String tablePropLL = "";
                    String tablePropRR = "";
                    String xpos = "";
                    String zpos = "";
                    
                    // isValid turns false when a raw word that a call's structure checks need is
                    // missing. The checks under isValid are then skipped for that line, and only
                    // the name and word-count checks apply.
                    Boolean isValid = true;
                    int owner = 0;

                    // This is the indexed player form, whose third cleaned word is "=". Without an
                    // earlier player declaration it reports Error 4 once and then acts as if one
                    // had been seen. An entry still open from the previous player is reported and
                    // closed, and a third raw word of "{" opens a new one.
                    if (function == "player")
                    {
                        if (line != "player = {}")
                        {
                            if (cStringFunctions.getWord(line, 3) == "=")
                            {
                                if (isInPlayer == false)
                                {
                                    errorstr.Add("Error 4: line " + linenumber + " declaration \"Player = {}\" missing.");
                                    errors++;
                                    isInPlayer = true;
                                }
                                if (isEntryOpen == true)
                                {
                                    errorstr.Add("Error 20: line " + linenumber + ". Expected '}', last token read: '" + function + "'.");
                                    errors++;
                                    isEntryOpen = false;
                                }
                                if (cStringFunctions.getWord(rawLine, 3) == "{")
                                {
                                    isEntryOpen = true;
                                }
                            }
                        }
                    }
                    else if (function == "addSquadron")
                    {
                        //Figure out the name of the squadron already created
                        if (squadrons.Contains(name) == false)
                        {
                            // Squadron names must be unique within the file. A repeat is Error 19
                            // and is not added again, so a third copy is reported as well.
                            squadrons.Add(name);
                        }
                        else
                        {
                            errorstr.Add("Error 19: line " + linenumber + ". Ambiguous name detected.");
                            errors++;
                        }
                        
                        // The expected 12 cleaned words are the call name plus the eleven values
                        // of addSquadron(name, type, {pos_x, pos_z, pos_y}, owner, {rot_x, rot_z,
                        // rot_y}, ?, hyperspace). This count is checked even when the structure
                        // checks below are skipped.
                        if (freeOfSpace.Count != 12)
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Elements missing from squadron " + name);
                            errors++;
                        }


                        try
                        {
                            // Raw words 2 and 4 mark where the position table opens and closes,
                            // and raw words 6 and 8 do the same for the rotation table. Take
                            // addSquadron("a", "b", {1, 2, 3}, 0, {0, 0, 0}, 0, 1) with one space
                            // after each comma. Raw word 2 is "{1,", word 4 is "3},", word 6 is
                            // "{0," and word 8 is "0},". The owner is cleaned word 6.
                            tablePropL = freeOfSpace2[2].ToString();
                            tablePropR = freeOfSpace2[4].ToString();
                            xpos = freeOfSpace2[6].ToString();
                            zpos = freeOfSpace2[8].ToString();
                            owner = Convert.ToInt32(freeOfSpace[6]);

                        }
                        catch (Exception)
                        {
                            isValid = false;
                        }
                        if (isValid == true)
                        {
                            // The cause is only looked for when the line does not hold exactly two
                            // opening braces. A position table that does not start with "{" is
                            // reported first, then the rotation table. If both start correctly,
                            // the whole call shape is quoted as Error 11.
                            if (curlysOpen != 2)
                            {
                                if (tablePropL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 3,true));
                                    errors++;
                                }
                                else if (xpos[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 7, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addSquadron method is as follows: 'addSquadron(name, type, {pos_x, pos_z, pos_y}, owner, {rot_x, rot_z, rot_y}, ?, hyperspace).'");
                                    errors++;
                                }
                                
                            }
                            // Two "}" are expected.
                            if (curlysClose != 2)
                            {
                                // The position table's last word must end with "}," and the
                                // rotation table's last word with "}". The first one that does not
                                // is reported, and if neither does, the call shape is quoted.
                                if (tablePropR.EndsWith("},") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else if (zpos.EndsWith("}") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addSquadron method is as follows: 'addSquadron(name, type, {pos_x, pos_z, pos_y}, owner, {rot_x, rot_z, rot_y}, ?, hyperspace).'");
                                    errors++;
                                }
                            }
                            // A call needs exactly one opening and one closing bracket. A line
                            // that does not end with ")" names its last character, and any other
                            // mismatch quotes the call shape.
                            if (parenOpen != 1)
                            {
                                errorstr.Add("Error 11: line " + linenumber + ". addSquadron method is as follows: 'addSquadron(name, type, {pos_x, pos_z, pos_y}, owner, {rot_x, rot_z, rot_y}, ?, hyperspace).'");
                                errors++;
                            }

                            if (parenClose != 1)
                            {
                                if (rawLine.EndsWith(")") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected ')', last token read: '" + rawLine[rawLine.Length - 1]);
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addSquadron method is as follows: 'addSquadron(name, type, {pos_x, pos_z, pos_y}, owner, {rot_x, rot_z, rot_y}, ?, hyperspace).'");
                                    errors++;
                                }
                            }
                            // Eleven values need 10 commas. More is Error 13 and lists every
                            // position CommaPos returned, not only the extra ones. Fewer is Error
                            // 6.
                            if (numCommas > 10)
                            {
                                String str = "";
                                foreach (var item in commaPositions)
                                {
                                    str += (" char " + item);
                                }
                                errorstr.Add("Error 13: line " + linenumber + ". Extra commas at positions" + str);
                                errors++;
                            }
                            if (numCommas < 10)
                            {
                                errorstr.Add("Error 6: line " + linenumber + ". Expected ','.");
                                errors++;
                            }
                            // An odd number of quote marks means a string is left open; "a" and
                            // "b" give 4 and pass.
                            if (nonValidQuotes % 2 != 0)
                            {
                                errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant.");
                                errors++;
                            }
                            // The position is cleaned words 3 to 5, checked against x, z and y in
                            // that order. The else-if chain stops at the first coordinate that is
                            // out, so one line gives at most one bounds error. Only the upper side
                            // is tested, so -30000 against a bound of 20000 passes.
                            if (worldBoundsExist == true)
                            {
                                if (Convert.ToDouble(freeOfSpace[3]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Squadron " + name + "'s x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[4]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Squadron " + name + "'s z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[5]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Squadron " + name + "'s y-position is outside of the worldbounds.");
                                    errors++;
                                }
                            }
                            // Owner ids are 0-based, as player ids are.
                            if (owner + 1 > maxPlayers)
                            {
                                errorstr.Add("Error 5: line " + linenumber + ". Squadron " + name + "'s id is greater than the max players.");
                                errors++;
                            }
                        }
                        
                    }
                    else if (function == "addSphere")
                    {
                        // Sphere names go into the salvage list and only need to be unique among
                        // spheres, so a sphere may share a name with a squadron or camera.
                        if (salvage.Contains(name) == false)
                        {
                            salvage.Add(name);
                        }
                        else
                        {
                            errorstr.Add("Error 19: line " + linenumber + ". Ambiguous name detected.");
                            errors++;
                        }
                        // Six cleaned words: the call name, the name, three position values and
                        // the size. Of the comma checks below, only more than four commas is
                        // reported.
                        if (freeOfSpace.Count != 6)
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Elements missing from sphere " + name);
                            errors++;
                        }
                        try
                        {
                            // Raw words 2 and 4 are read as the opening and closing words of the
                            // position table. They are only looked at when the brace counts do not
                            // match.
                            tablePropL = freeOfSpace2[2].ToString();
                            tablePropR = freeOfSpace2[4].ToString();                            
                        }
                        catch (Exception)
                        {
                            isValid = false;
                        }
                        if (isValid == true)
                        {
                            if (curlysOpen != 1)
                            {
                                if (tablePropL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 3, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addSphere method is as follows: 'addSphere(name, {pos_x, pos_z, pos_y}, size).'");
                                    errors++;
                                }
                                
                            }
                            if (curlysClose != 1)
                            {
                                if (tablePropR.EndsWith("}") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addSphere method is as follows: 'addSphere(name, {pos_x, pos_z, pos_y}, size).'");
                                    errors++;
                                }
                            }
                            
                            if (parenOpen != 1)
                            {
                                errorstr.Add("Error 11: line " + linenumber + ". addSphere method is as follows: 'addSphere(name, {pos_x, pos_z, pos_y}, size).'");
                                errors++;
                            }

                            if (parenClose != 1)
                            {
                                if (rawLine.EndsWith(")") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected ')', last token read: '" + rawLine[rawLine.Length - 1]);
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addSphere method is as follows: 'addSphere(name, {pos_x, pos_z, pos_y}, size).'");
                                    errors++;
                                }
                            }

                            if (numCommas > 4)
                            {
                                String str = "";
                                foreach (var item in commaPositions)
                                {
                                    str += (" char " + item);
                                }
                                errorstr.Add("Error 13: line " + linenumber + ". Extra commas at positions" + str);
                                errors++;
                            }
                            
                            if (nonValidQuotes % 2 != 0)
                            {
                                errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant.");
                                errors++;
                            }
                            if (worldBoundsExist == true)
                            {
                                if (Convert.ToDouble(freeOfSpace[2]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Sphere " + name + "'s x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[3]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Sphere " + name + "'s z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[4]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Sphere " + name + "'s y-position is outside of the worldbounds.");
                                    errors++;
                                }
                            }
                        }
                        
                        
                    }
                    else if (function == "addCamera")
                    {
                        // Camera names are kept in their own list and must be unique among
                        // cameras.
                        if (cameras.Contains(name) == false)
                        {
                            cameras.Add(name);
                        }
                        else
                        {
                            errorstr.Add("Error 19: line " + linenumber + ". Ambiguous name detected.");
                            errors++;
                        }
                        // Eight cleaned words: the call name, the name and two tables of three
                        // values. That gives seven values and so 6 commas.
                        if (freeOfSpace.Count != 8)
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Elements missing from camera " + name);
                            errors++;
                        }
                        try
                        {
                            // Raw words 1 and 3 bound the position table and raw words 4 and 6
                            // bound the focal table. In addCamera("c", {1, 2, 3}, {4, 5, 6}) they
                            // are "{1,", "3},", "{4," and "6})".
                            tablePropL = freeOfSpace2[1].ToString();
                            tablePropR = freeOfSpace2[3].ToString();
                            tablePropLL = freeOfSpace2[4].ToString();
                            tablePropRR = freeOfSpace2[6].ToString();
                        }
                        catch (Exception)
                        {
                            isValid = false;
                        }
                        if (isValid == true)
                        {
                            if (curlysOpen != 2)
                            {
                                if (tablePropL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 3, true));
                                    errors++;
                                }
                                else if (tablePropLL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 7, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addCamera method is as follows: 'addCamera(name, {pos_x, pos_z, pos_y}, {focal_x, focal_z, focal_y}).'");
                                    errors++;
                                }
                                
                            }
                            if (curlysClose != 2)
                            {
                                if (tablePropR.EndsWith("},") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else if (tablePropRR.EndsWith("},") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addCamera method is as follows: 'addCamera(name, {pos_x, pos_z, pos_y}, {focal_x, focal_z, focal_y}).'");
                                    errors++;
                                }
                            }
                            if (parenOpen != 1)
                            {
                                errorstr.Add("Error 11: line " + linenumber + ". addCamera method is as follows: 'addCamera(name, {pos_x, pos_z, pos_y}, {focal_x, focal_z, focal_y}).'");
                                errors++;
                            }

                            if (parenClose != 1)
                            {
                                if (rawLine.EndsWith(")") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected ')', last token read: '" + rawLine[rawLine.Length - 1]);
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addCamera method is as follows: 'addCamera(name, {pos_x, pos_z, pos_y}, {focal_x, focal_z, focal_y}).'");
                                    errors++;
                                }
                            }
                            if (numCommas > 6)
                            {
                                String str = "";
                                foreach (var item in commaPositions)
                                {
                                    str += (" char " + item);
                                }
                                errorstr.Add("Error 13: line " + linenumber + ". Extra commas at positions" + str);
                                errors++;
                            }
                            if (numCommas < 6)
                            {
                                errorstr.Add("Error 6: line " + linenumber + ". Expected ','.");
                                errors++;
                            }
                            if (nonValidQuotes % 2 != 0)
                            {
                                errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant.");
                                errors++;
                            }
                            if (worldBoundsExist == true)
                            {
                                // The position is cleaned words 2 to 4 and the focal point is
                                // words 5 to 7, each checked against the bound for its own axis.
                                // The chain reports only the first coordinate that is too large.
                                if (Convert.ToDouble(freeOfSpace[2]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[3]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[4]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s y-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[5]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s focal x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[6]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s focal z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[7]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s focal y-position is outside of the worldbounds.");
                                    errors++;
                                }
                            }
                        }
                    }
                    else if (function == "addPoint")
                    {
                        // addPoint has the shape of addCamera and gets the same checks, with the
                        // second table taken as a rotation, and its messages call the object a
                        // camera. Point names are not tracked, so repeats are not reported.
                        if (freeOfSpace.Count != 8)
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Elements missing from camera " + name);
                            errors++;
                        }
                        try
                        {
                            tablePropL = freeOfSpace2[1].ToString();
                            tablePropR = freeOfSpace2[3].ToString();
                            tablePropLL = freeOfSpace2[4].ToString();
                            tablePropRR = freeOfSpace2[6].ToString();
                        }
                        catch (Exception)
                        {
                            isValid = false;
                        }
                        if (isValid == true)
                        {
                            if (curlysOpen != 2)
                            {
                                if (tablePropL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 3, true));
                                    errors++;
                                }
                                else if (tablePropLL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 7, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addPoint method is as follows: 'addPoint(name, {pos_x, pos_z, pos_y}, {rot_x, rot_z, rot_y}).'");
                                    errors++;
                                }
                                
                            }
                            if (curlysClose != 2)
                            {
                                if (tablePropR.EndsWith("},") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else if (tablePropRR.EndsWith("},") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addPoint method is as follows: 'addPoint(name, {pos_x, pos_z, pos_y}, {rot_x, rot_z, rot_y}).'");
                                    errors++;
                                }
                            }
                            if (parenOpen != 1)
                            {
                                errorstr.Add("Error 11: line " + linenumber + ". addPoint method is as follows: 'addPoint(name, {pos_x, pos_z, pos_y}, {rot_x, rot_z, rot_y}).'");
                                errors++;
                            }

                            if (parenClose != 1)
                            {
                                if (rawLine.EndsWith(")") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected ')', last token read: '" + rawLine[rawLine.Length - 1]);
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addPoint method is as follows: 'addPoint(name, {pos_x, pos_z, pos_y}, {rot_x, rot_z, rot_y}).'");
                                    errors++;
                                }
                            }
                            if (numCommas > 6)
                            {
                                String str = "";
                                foreach (var item in commaPositions)
                                {
                                    str += (" char " + item);
                                }
                                errorstr.Add("Error 13: line " + linenumber + ". Extra commas at positions" + str);
                                errors++;
                            }
                            if (numCommas < 6)
                            {
                                errorstr.Add("Error 6: line " + linenumber + ". Expected ','.");
                                errors++;
                            }
                            if (nonValidQuotes % 2 != 0)
                            {
                                errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant.");
                                errors++;
                            }

                            if (worldBoundsExist == true)
                            {
                                if (Convert.ToDouble(freeOfSpace[2]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[3]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[4]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s y-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[5]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s focal x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[6]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s focal z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[7]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Camera " + name + "'s focal y-position is outside of the worldbounds.");
                                    errors++;
                                }
                            }
                        }
                        
                    }
                    else if (function == "addSalvage")
                    {
                        // Salvage has no name to track. The ten cleaned words are the call name,
                        // type, three position values, RU and four more values. Raw words 1 and 3
                        // bound the position table: in addSalvage("t", {1, 2, 3}, 100, 0, 0, 0, 0)
                        // they are "{1," and "3},".
                        if (freeOfSpace.Count != 10)
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Elements missing from salvage.");
                            errors++;
                        }
                        try
                        {
                            tablePropL = freeOfSpace2[1].ToString();
                            tablePropR = freeOfSpace2[3].ToString();
                        }
                        catch (Exception)
                        {
                            isValid = false;
                        }
                        if (isValid == true)
                        {
                            if (curlysOpen != 1)
                            {
                                if (tablePropL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 3, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addSalvage method is as follows: 'addSalvage(type, {pos_x, pos_z, pos_y}, RU, ?, ?, ?, ?).'");
                                    errors++;
                                }
                            }
                            if (curlysClose != 1)
                            {
                                if (tablePropR.EndsWith("},") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addSalvage method is as follows: 'addSalvage(type, {pos_x, pos_z, pos_y}, RU, ?, ?, ?, ?).'");
                                    errors++;
                                }
                            }
                            if (parenOpen != 1)
                            {
                                errorstr.Add("Error 11: line " + linenumber + ". addSalvage method is as follows: 'addSalvage(type, {pos_x, pos_z, pos_y}, RU, ?, ?, ?, ?).'");
                                errors++;
                            }

                            if (parenClose != 1)
                            {
                                if (rawLine.EndsWith(")") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected ')', last token read: '" + rawLine[rawLine.Length - 1]);
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addSalvage method is as follows: 'addSalvage(type, {pos_x, pos_z, pos_y}, RU, ?, ?, ?, ?).'");
                                    errors++;
                                }
                            }
                            // Nine values need eight commas. An excess here is Error 14, not 13,
                            // and a shortfall is not reported.
                            if (numCommas > 8)
                            {
                                String str = "";
                                foreach (var item in commaPositions)
                                {
                                    str += (" char " + item);
                                }
                                errorstr.Add("Error 14: line " + linenumber + ". Extra commas at positions" + str);
                                errors++;
                            }
                            if (nonValidQuotes % 2 != 0)
                            {
                                errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant.");
                                errors++;
                            }
                            if (worldBoundsExist == true)
                            {
                                // Position is cleaned words 2 to 4. The messages call this object
                                // a sphere.
                                if (Convert.ToDouble(freeOfSpace[2]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Sphere's x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[3]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Sphere's z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[4]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Sphere's y-position is outside of the worldbounds.");
                                    errors++;
                                }
                            }
                        }
                        
                    }
                    else if (function == "addAsteroid")
                    {
                        // addAsteroid is checked exactly as addSalvage is, with the same word
                        // count, table words, comma limit and position words. Its messages name an
                        // asteroid.
                        if (freeOfSpace.Count != 10)
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Elements missing from Asteroid.");
                            errors++;
                        }
                        try
                        {
                            tablePropL = freeOfSpace2[1].ToString();
                            tablePropR = freeOfSpace2[3].ToString();
                        }
                        catch (Exception)
                        {
                            isValid = false;
                        }
                        if (isValid == true)
                        {
                            if (curlysOpen != 1)
                            {
                                if (tablePropL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 3, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addAsteroid method is as follows: 'addAsteroid(type, {pos_x, pos_z, pos_y}, RU, ?, ?, ?, ?).'");
                                    errors++;
                                }
                            }
                            if (curlysClose != 1)
                            {
                                if (tablePropR.EndsWith("},") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addAsteroid method is as follows: 'addAsteroid(type, {pos_x, pos_z, pos_y}, RU, ?, ?, ?, ?).'");
                                    errors++;
                                }
                            }
                            if (parenOpen != 1)
                            {
                                errorstr.Add("Error 11: line " + linenumber + ". addAsteroid method is as follows: 'addAsteroid(type, {pos_x, pos_z, pos_y}, RU, ?, ?, ?, ?).'");
                                errors++;
                            }

                            if (parenClose != 1)
                            {
                                if (rawLine.EndsWith(")") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected ')', last token read: '" + rawLine[rawLine.Length - 1]);
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addAsteroid method is as follows: 'addAsteroid(type, {pos_x, pos_z, pos_y}, RU, ?, ?, ?, ?).'");
                                    errors++;
                                }
                            }
                            if (numCommas > 8)
                            {
                                String str = "";
                                foreach (var item in commaPositions)
                                {
                                    str += (" char " + item);
                                }
                                errorstr.Add("Error 14: line " + linenumber + ". Extra commas at positions" + str);
                                errors++;
                            }
                            if (nonValidQuotes % 2 != 0)
                            {
                                errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant.");
                                errors++;
                            }
                            if (worldBoundsExist == true)
                            {
                                if (Convert.ToDouble(freeOfSpace[2]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Asteroid's x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[3]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Asteroid's z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[4]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Asteroid's y-position is outside of the worldbounds.");
                                    errors++;
                                }
                            }
                        }
                    }
                    else if (function == "addDustCloud" || function == "addCloud")
                    {
                        // Cloud and dust cloud share one shape. The twelve cleaned words are the
                        // call name plus ?, type, three position values, four colour values, ? and
                        // size. Raw words 2 and 4 bound the position table and raw words 5 and 8
                        // the colour table. In addCloud("c", "t", {1, 2, 3}, {1, 1, 1, 1}, 0, 10)
                        // those words are "{1,", "3},", "{1," and "1},".
                        if (freeOfSpace.Count != 12)
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Elements missing from Cloud/DustCloud");
                            errors++;
                        }
                        try
                        {
                            tablePropL = freeOfSpace2[2].ToString();
                            tablePropR = freeOfSpace2[4].ToString();
                            tablePropLL = freeOfSpace2[5].ToString();
                            tablePropRR = freeOfSpace2[8].ToString();
                        }
                        catch (Exception)
                        {
                            isValid = false;
                        }
                        
                        if (isValid == true)
                        {
                            if (curlysOpen != 2)
                            {
                                if (tablePropL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 3, true));
                                    errors++;
                                }
                                else if (tablePropLL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 7, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". add(Dust)Cloud method is as follows: 'add(Dust)Cloud(?, type, {pos_x, pos_z, pos_y}, {r, g, b, a}, ?, size).'");
                                    errors++;
                                }
                            }
                            if (curlysClose != 2)
                            {
                                if (tablePropR.EndsWith("},") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else if (tablePropRR.EndsWith("}") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". add(Dust)Cloud method is as follows: 'add(Dust)Cloud(?, type, {pos_x, pos_z, pos_y}, {r, g, b, a}, ?, size).'");
                                    errors++;
                                }
                            }
                            if (parenOpen != 1)
                            {
                                errorstr.Add("Error 11: line " + linenumber + ". add(Dust)Cloud method is as follows: 'add(Dust)Cloud(?, type, {pos_x, pos_z, pos_y}, {r, g, b, a}, ?, size).'");
                                errors++;
                            }

                            if (parenClose != 1)
                            {
                                if (rawLine.EndsWith(")") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected ')', last token read: '" + rawLine[rawLine.Length - 1]);
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". add(Dust)Cloud method is as follows: 'add(Dust)Cloud(?, type, {pos_x, pos_z, pos_y}, {r, g, b, a}, ?, size).'");
                                    errors++;
                                }
                            }
                            // Eleven values need exactly 10 commas. More is Error 14 with the
                            // positions listed, and fewer is Error 6.
                            if (numCommas > 10)
                            {
                                String str = "";
                                foreach (var item in commaPositions)
                                {
                                    str += (" char " + item);
                                }
                                errorstr.Add("Error 14: line " + linenumber + ". Extra commas at positions" + str);
                                errors++;
                            }
                            if (numCommas < 10)
                            {
                                errorstr.Add("Error 6: line " + linenumber + ". Expected ','.");
                                errors++;
                            }
                            if (nonValidQuotes % 2 != 0)
                            {
                                errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant.");
                                errors++;
                            }
                            if (worldBoundsExist == true)
                            {
                                // Cleaned words 3 to 5 are compared with the x, z and y bounds.
                                if (Convert.ToDouble(freeOfSpace[3]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Cloud/Dustcloud's x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[4]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Cloud/DustCloud's z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[5]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Cloud/DustCloud's y-position is outside of the worldbounds.");
                                    errors++;
                                }
                            }
                        }
                    }
                    else if (function == "addNebula")
                    {
                        // addNebula gets the checks of add(Dust)Cloud, including its word count,
                        // table words, comma count and position words. Its messages quote that
                        // call's shape, and its bounds messages name a squadron.
                        if (freeOfSpace.Count != 12)
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Elements missing from nebula " + name);
                            errors++;
                        }
                        try
                        {
                            tablePropL = freeOfSpace2[2].ToString();
                            tablePropR = freeOfSpace2[4].ToString();
                            tablePropLL = freeOfSpace2[5].ToString();
                            tablePropRR = freeOfSpace2[8].ToString();
                        }
                       catch (Exception)
                       {
                           isValid = false;
                       }
                        
                        if (isValid == true)
                        { 
                            if (curlysOpen != 2)
                            {
                                if (tablePropL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 3, true));
                                    errors++;
                                }
                                else if (tablePropLL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 7, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". add(Dust)Cloud method is as follows: 'add(Dust)Cloud(?, type, {pos_x, pos_z, pos_y}, {r, g, b, a}, ?, size).'");
                                    errors++;
                                }
                                
                            }
                            if (curlysClose != 2)
                            {
                                if (tablePropR.EndsWith("},") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else if (tablePropRR.EndsWith("}") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". add(Dust)Cloud method is as follows: 'add(Dust)Cloud(?, type, {pos_x, pos_z, pos_y}, {r, g, b, a}, ?, size).'");
                                    errors++;
                                }
                            }
                            if (parenOpen != 1)
                            {
                                errorstr.Add("Error 11: line " + linenumber + ". add(Dust)Cloud method is as follows: 'add(Dust)Cloud(?, type, {pos_x, pos_z, pos_y}, {r, g, b, a}, ?, size).'");
                                errors++;
                            }

                            if (parenClose != 1)
                            {
                                if (rawLine.EndsWith(")") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected ')', last token read: '" + rawLine[rawLine.Length - 1]);
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". add(Dust)Cloud method is as follows: 'add(Dust)Cloud(?, type, {pos_x, pos_z, pos_y}, {r, g, b, a}, ?, size).'");
                                    errors++;
                                }
                            }
                            if (numCommas > 10)
                            {
                                String str = "";
                                foreach (var item in commaPositions)
                                {
                                    str += (" char " + item);
                                }
                                errorstr.Add("Error 14: line " + linenumber + ". Extra commas at positions" + str);
                                errors++;
                            }
                            if (numCommas < 10)
                            {
                                errorstr.Add("Error 6: line " + linenumber + ". Expected ','.");
                                errors++;
                            }
                            if (nonValidQuotes % 2 != 0)
                            {
                                errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant.");
                                errors++;
                            }
                            if (worldBoundsExist == true)
                            {
                                if (Convert.ToDouble(freeOfSpace[3]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Squadron " + name + "'s x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[4]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Squadron " + name + "'s z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[5]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Squadron " + name + "'s y-position is outside of the worldbounds.");
                                    errors++;
                                }
                            }
                        }
                        

                    }
                    else if (function == "addPebble")
                    {
                        // Eight cleaned words: the name of the call, type, 3 position values and
                        // three more values. Only more than 6 commas is reported.
                        if (freeOfSpace.Count != 8)
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Elements missing from Pebble.");
                            errors++;
                        }
                        try
                        {
                            // Raw words 1 and 3 bound the position table, as for addSalvage.
                            tablePropL = freeOfSpace2[1].ToString();
                            tablePropR = freeOfSpace2[3].ToString();
                        }
                        catch (Exception)
                        {
                            isValid = false;
                        }
                        if (isValid == true)
                        {
                            if (curlysOpen != 1)
                            {
                                if (tablePropL[0] != Convert.ToChar("{"))
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '{', last token read: '" + cStringFunctions.getWord(rawLine, 3, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addPebble method is as follows: 'addPebble(type, {pos_x, pos_z, pos_y}, ?, ?, ?).'");
                                    errors++;
                                }
                            }
                            if (curlysClose != 1)
                            {
                                if (tablePropR.EndsWith("},") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected '}', last token read: '" + cStringFunctions.getWord(rawLine, 5, true));
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addAsteroid method is as follows: 'addAsteroid(type, {pos_x, pos_z, pos_y}, RU, ?, ?, ?, ?).'");
                                    errors++;
                                }
                            }
                            if (parenOpen != 1)
                            {
                                errorstr.Add("Error 11: line " + linenumber + ". addPebble method is as follows: 'addPebble(type, {pos_x, pos_z, pos_y}, ?, ?, ?).'");
                                errors++;
                            }

                            if (parenClose != 1)
                            {
                                if (rawLine.EndsWith(")") == false)
                                {
                                    errorstr.Add("Error 21: line " + linenumber + ". Expected ')', last token read: '" + rawLine[rawLine.Length - 1]);
                                    errors++;
                                }
                                else
                                {
                                    errorstr.Add("Error 11: line " + linenumber + ". addPebble method is as follows: 'addPebble(type, {pos_x, pos_z, pos_y}, ?, ?, ?).'");
                                    errors++;
                                }
                            }
                            if (numCommas > 6)
                            {
                                String str = "";
                                foreach (var item in commaPositions)
                                {
                                    str += (" char " + item);
                                }
                                errorstr.Add("Error 13: line " + linenumber + ". Extra commas at positions" + str);
                                errors++;
                            }
                            if (nonValidQuotes % 2 != 0)
                            {
                                errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant.");
                                errors++;
                            }
                            // The position is cleaned words 2 to 4, and the bounds messages name
                            // an asteroid.
                            if (worldBoundsExist == true)
                            {
                                if (Convert.ToDouble(freeOfSpace[2]) > worldbound_x)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Asteroid's x-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[3]) > worldbound_z)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Asteroid's z-position is outside of the worldbounds.");
                                    errors++;
                                }
                                else if (Convert.ToDouble(freeOfSpace[4]) > worldbound_y)
                                {
                                    errorstr.Add("Error 13: line " + linenumber + ". Asteroid's y-position is outside of the worldbounds.");
                                    errors++;
                                }
                            }
                        }
                        
                    }
                    else if (function == "createSOBGroup")
                    {
                        // SOB group names come from the word after createSOBGroup and must be
                        // unique; a repeat is Error 20 here. Beyond that, only the quote count is
                        // checked.
                        if (SOBgroups.Contains(name) == false)
                        {
                            SOBgroups.Add(name);
                        }
                        else
                        {
                            errorstr.Add("Error 20: line " + linenumber + ". Ambiguous name detected.");
                            errors++;
                        }

                        if (nonValidQuotes % 2 != 0)
                        {
                            errorstr.Add("Error 1: line " + linenumber + " unterminated string constant.");
                            errors++;
                        }
                    }
                    else if (function == "addToSOBGroup")
                    {
                        // The squadron is cleaned word 1 and the group is cleaned word 2. Both are
                        // looked up among names collected on earlier lines, so adding to a group
                        // declared further down is reported. Each lookup reports on its own, so
                        // one line can give two Error 22 messages. A line with fewer than three
                        // cleaned words throws out of ParseLevel here.
                        String groupName = freeOfSpace[2].ToString();
                        String squadronName = freeOfSpace[1].ToString();

                        if (SOBgroups.Contains(groupName) == false)
                        {
                            errorstr.Add("Error 22: line " + linenumber + ". The Sobgroup " + groupName + " was not found. Unable to add squadron to sobgroup.");
                            errors++;
                        }

                        if (squadrons.Contains(squadronName) == false)
                        {
                            errorstr.Add("Error 22: line " + linenumber + ". The squadron " + squadronName + " was not found. Unable to add to sobgroup.");
                            errors++;
                        }
                    }
                    else if (function == "setGlareIntensity" || function == "loadBackground" || function == "setDefaultMusic" || function == "fogSetEnd" || function == "fogSetStart" || function == "fogSetDensity" || function == "fogSetType")
                    {
                        // Each of these calls takes one value, so the cleaned line should be the
                        // call name and one value. The reported number is the cleaned word count
                        // less the call name, so a second value gives 3 words and the message says
                        // 2 were found.
                        if (freeOfSpace.Count != 2)
                        {
                            errorstr.Add("Error 16: line " + linenumber + ". One argument required, found " + (freeOfSpace.Count - 1));
                            errors++;
                        }
                    }
                    else if (function == "setLevelShadowColour" || function == "fogSetColour")
                    {
                        // Four values plus the call name make five cleaned words, so
                        // fogSetColour(0.5, 0.5, 0.5, 1) passes.
                        if (freeOfSpace.Count != 5)
                        {
                            errorstr.Add("Error 16: line " + linenumber + ". Four arguments required, found " + (freeOfSpace.Count - 1));
                            errors++;
                        }
                    }

                    else if (function == "setSensorsManagerCameraDistances")
                    {
                        // Two values plus the call name make three cleaned words.
                        if (freeOfSpace.Count != 3)
                        {
                            errorstr.Add("Error 16: line " + linenumber + ". Two arguments required, found " + (freeOfSpace.Count - 1));
                            errors++;
                        }
                    }
                    else if (function == "fogSetActive")
                    {
                        if (freeOfSpace.Count != 2)
                        {
                            errorstr.Add("Error 16: line " + linenumber + ". One argument required, found " + (freeOfSpace.Count - 1));
                            errors++;
                        }
                        else
                        {
                            // With exactly one value, it is read as an integer. 0 and 1 pass, 2 or
                            // more is Error 18, and a negative value is not reported. A
                            // non-integer value throws out of ParseLevel.
                            if (Convert.ToInt32(freeOfSpace[1]) > 1)
                            {
                                errorstr.Add("Error 18: line " + linenumber + ". Boolean value is either one or zero, found " + freeOfSpace[1].ToString());
                                errors++;
                            }
                        }
                    }
                    else if (function == "fogAddInterpolator")
                    {
                        // Three values plus the call name make four cleaned words.
                        if (freeOfSpace.Count != 4)
                        {
                            errorstr.Add("Error 16: line " + linenumber + ". Three argument required, found " + (freeOfSpace.Count - 1));
                            errors++;
                        }
                    }
                    else if (line == "")
                    {
                        // A blank line is not a call, so it is passed over.
                    }
                    else
                    {
                        // Any other line, such as an unknown call, counts as skipped and produces
                        // no error.
                        skippedLines++;
                    }


                }
                line = sr.ReadLine();
            }
            // For example, 12 skipped with 5 comments means 7 non-comment lines matched no check.
            errorstr.Add(errors + " error(s). " + skippedLines + " line(s) skipped, " + comments + " of which were comments.");
            sr.Close();
            // Set last, after the summary has been added and the reader closed.
            bIsDone = true;
        }
        /// <summary>
        /// Checks a campaign file on the shared reader: quoting in displayName, the Mission
        /// declaration, and commas after directory entries. Unlike ParseLevel, it resets neither
        /// the line counter nor the error count, adds no summary and leaves bIsDone alone. ReadFile
        /// never calls it, so it only runs when called directly.
        /// </summary>
        public void ParseCampaignSettings()
        {
            String line = "";
            
            try
            {
                line = sr.ReadLine();
            }
            catch (ObjectDisposedException)
            {
                // This is the same reopen path as in ParseLevel. After ReadFile closes the reader
                // for a campaign file, this is how the file is read from the start.
                sr = new StreamReader(readfile);
                line = sr.ReadLine();
            }

            while (line != null)
            {
                line = cStringFunctions.stripLeading(line);
                line = cStringFunctions.stripEnding(line);
                linenumber += 1;

                String function = cStringFunctions.getWord(line, 1);
                // Quotes are counted on the stripped line before any branch, so the displayName
                // check can use the count.
                int nonValidQuotes = cStringFunctions.countTokens(line, "\"");
                
                if (function == "displayName")
                {
                    errorstr.Add("Diplay Name identified");
                    // An odd quote count is Error 1 either way. The wording only changes with
                    // whether the line ends with a quote, and the last character is named when it
                    // does not. displayName = "A "B" has three quotes and ends with one, so it
                    // gets the plain message.
                    if (nonValidQuotes % 2 != 0)
                    {
                        if (line.EndsWith("\"") == false)
                        {
                            errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant Expected '\"', last token read: " + line[line.Length- 1] + "'.");
                            errors++;
                        }
                        else
                        {
                            errorstr.Add("Error 1: line " + linenumber + ". Unterminated string constant.");
                            errors++;
                        }
                    }
                }
                else if (function == "Mission")
                {
                    // Any line starting with the word Mission that is not exactly "Mission = {}"
                    // after stripping is Error 3.
                    if (line != "Mission = {}")
                    {
                        errorstr.Add("Error 3: line " + linenumber + ". Table declaration statement incorrect.");
                        errors++;
                    }
                                    
                                
                    
                }
                else if (function == "directory")
                {
                    int length = cStringFunctions.getLength(line);
                    // Entries must end with a comma. A line with no comma or with several is Error
                    // 6, and a line with exactly one comma somewhere else is Error 7. Both quote
                    // the last word, whose position comes from getLength.
                    if (line.EndsWith(",") == false)
                    {
                        if (cStringFunctions.countTokens(line, ",") != 1)
                        {
                            errorstr.Add("Error 6: line " + linenumber + ". Expected ',', last token read: '" + cStringFunctions.getWord(line, length) + "'.");
                            errors++;
                        }
                        else
                        {
                            errorstr.Add("Error 7: line " + linenumber + ". The comma must end the line, last token read: '" + cStringFunctions.getWord(line, length) + "'.");
                            errors++;
                        }
                    }
                    
                    
                }
                
                else
                {
                    line = cStringFunctions.stripBrackets(line);
                }
                
                
                
                
                line = sr.ReadLine();
            }
            // As in ParseLevel, closing makes the next call take the reopen path at the top.
            sr.Close();
        }

        /// <summary>
        /// Returns the live list, not a copy. It grows if a parse runs after the call and is
        /// emptied by the next ReadFile.
        /// </summary>
        public ArrayList getErrors()
        {
            return errorstr;
        }
        
        
    }
}
