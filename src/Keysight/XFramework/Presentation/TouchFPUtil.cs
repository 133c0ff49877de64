/*
 * Translates between front-panel key identifiers, matrix positions and keyboard shortcuts for the
 * 4U and 6U keyboard layouts. GenerateKeymap picks the shortcut and position tables for a layout,
 * parses each shortcut string into a HID key code and a modifier mask, and stores them with that
 * key's row and column in a KeyMap array. RowColToFPKey does the reverse lookup from a matrix
 * position to a key, and FPKeyToKeyType maps a key to its function for the layout. The only shared
 * state is the static dictionaries, and no call order is required. Any layout other than U4 or U6
 * yields null, NA or Unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.FrontPanel;

namespace Keysight.XFramework.Presentation
{
    // a structure to hold fp row/col indexes
    public struct RowCol
    {
        /// <summary>
        /// Front panel keyboard row index.
        /// </summary>
        public readonly byte Row;
        /// <summary>
        /// Front panel keyboard column index.
        /// </summary>
        public readonly byte Col;

        /// <summary>
        /// RowColToFPKey matches positions with the default value-type Equals, which compares both
        /// Row and Col, so two RowCol values with equal bytes count as the same position.
        /// </summary>
        public RowCol(byte row, byte col)
        {
            Row = row;
            Col = col;
        }
    }

    /// <summary>
    /// Every member is static, and the tables are the only state. Marking the dictionaries readonly
    /// stops the fields from being reassigned, but entries can still be added or removed, and that
    /// changes every later lookup and keymap.
    /// </summary>
    public static class TouchFPUtil
    {
        /// <summary>
        /// Scans the layout's position table in order and returns the key of the first entry whose
        /// RowCol equals the argument. Positions are unique within each table, so at most one entry
        /// matches. For example, (9,2) gives A3 for U4, while the same (9,2) gives D3 for U6.
        /// </summary>
        public static FPKey RowColToFPKey(RowCol rowcol, KeyboardLayout layout)
        {
            if (layout == KeyboardLayout.U4)
            {
                // A position missing from the table yields the default FPKey, the enum's zero
                // value, NA.
                return FPKeyToRowCol4u.FirstOrDefault(kvp => kvp.Value.Equals(rowcol)).Key;
            }
            else if (layout == KeyboardLayout.U6)
            {
                return FPKeyToRowCol6u.FirstOrDefault(kvp => kvp.Value.Equals(rowcol)).Key;
            }

            // U2, U3 and any other layout have no position table here, so they get NA without a
            // search.
            return FPKey.NA;
        }

        /// <summary>
        /// Maps a key to its function, and the mapping differs by layout because keys are named by
        /// grid position. For example, A4 is UserMenu on U4 but ModePreset on U6. Sys, Cancel,
        /// Touch, Undo and Redo map the same in both layouts.
        /// </summary>
        public static FpKeyType FPKeyToKeyType(FPKey fpKey, KeyboardLayout layout)
        {
            // Starting from Unknown means any layout other than U4 or U6 skips both switches and
            // returns Unknown.
            FpKeyType keyType = FpKeyType.Unknown;

            if (layout == KeyboardLayout.U4)
            {
                // The U4 grid is four lettered rows of five columns, A1 to D5.
                switch (fpKey)
                {
                    case FPKey.A1:
                        keyType = FpKeyType.Frequency;
                        break;
                    case FPKey.A2:
                        keyType = FpKeyType.Marker;
                        break;
                    case FPKey.A3:
                        keyType = FpKeyType.PeakSearch;
                        break;
                    case FPKey.A4:
                        keyType = FpKeyType.UserMenu;
                        break;
                    case FPKey.A5:
                        keyType = FpKeyType.ModePreset;
                        break;
                    case FPKey.B1:
                        keyType = FpKeyType.Amplitude;
                        break;
                    case FPKey.B2:
                        keyType = FpKeyType.Bandwidth;
                        break;
                    case FPKey.B3:
                        keyType = FpKeyType.Trace;
                        break;
                    case FPKey.B4:
                        keyType = FpKeyType.Recall;
                        break;
                    case FPKey.B5:
                        keyType = FpKeyType.UserPreset;
                        break;
                    case FPKey.C1:
                        keyType = FpKeyType.Sweep;
                        break;
                    case FPKey.C2:
                        keyType = FpKeyType.Trigger;
                        break;
                    case FPKey.C3:
                        keyType = FpKeyType.InputOutput;
                        break;
                    case FPKey.C4:
                        keyType = FpKeyType.Save;
                        break;
                    case FPKey.C5:
                        keyType = FpKeyType.SingleContinuous;
                        break;
                    case FPKey.D1:
                        keyType = FpKeyType.ModeMeas;
                        break;
                    case FPKey.D2:
                        keyType = FpKeyType.MeasSetup;
                        break;
                    case FPKey.D3:
                        keyType = FpKeyType.Display;
                        break;
                    case FPKey.D4:
                        keyType = FpKeyType.QuickSave;
                        break;
                    case FPKey.D5:
                        keyType = FpKeyType.Restart;
                        break;
                    case FPKey.Sys:
                        keyType = FpKeyType.System;
                        break;
                    case FPKey.Cancel:
                        keyType = FpKeyType.Esc;
                        break;
                    case FPKey.Touch:
                        keyType = FpKeyType.Touch;
                        break;
                    case FPKey.Undo:
                        keyType = FpKeyType.Undo;
                        break;
                    // Redo has a function here but no entry in either position table, so
                    // RowColToFPKey never returns it for these layouts.
                    case FPKey.Redo:
                        keyType = FpKeyType.Redo;
                        break;
                    // softkey up, down, and return are not mapped 
                    default:
                        keyType = FpKeyType.Unknown;
                        break;
                }
            }
            else if (layout == KeyboardLayout.U6)
            {
                // The U6 grid is five lettered rows of four columns, A1 to E4, so the same
                // function sits under a different name. For example, Restart is D5 on U4 and E3 on
                // U6.
                switch (fpKey)
                {
                    case FPKey.A1:
                        keyType = FpKeyType.Frequency;
                        break;
                    case FPKey.A2:
                        keyType = FpKeyType.Marker;
                        break;
                    case FPKey.A3:
                        keyType = FpKeyType.PeakSearch;
                        break;
                    case FPKey.A4:
                        keyType = FpKeyType.ModePreset;
                        break;
                    case FPKey.B1:
                        keyType = FpKeyType.Amplitude;
                        break;
                    case FPKey.B2:
                        keyType = FpKeyType.Bandwidth;
                        break;
                    case FPKey.B3:
                        keyType = FpKeyType.Trace;
                        break;
                    case FPKey.B4:
                        keyType = FpKeyType.UserPreset;
                        break;
                    case FPKey.C1:
                        keyType = FpKeyType.Sweep;
                        break;
                    case FPKey.C2:
                        keyType = FpKeyType.Trigger;
                        break;
                    case FPKey.C3:
                        keyType = FpKeyType.InputOutput;
                        break;
                    case FPKey.C4:
                        keyType = FpKeyType.Recall;
                        break;
                    case FPKey.D1:
                        keyType = FpKeyType.MeasSetup;
                        break;
                    case FPKey.D2:
                        keyType = FpKeyType.Display;
                        break;
                    case FPKey.D3:
                        keyType = FpKeyType.UserMenu;
                        break;
                    case FPKey.D4:
                        keyType = FpKeyType.Save;
                        break;
                    case FPKey.E1:
                        keyType = FpKeyType.ModeMeas;
                        break;
                    case FPKey.E2:
                        keyType = FpKeyType.SingleContinuous;
                        break;
                    case FPKey.E3:
                        keyType = FpKeyType.Restart;
                        break;
                    case FPKey.E4:
                        keyType = FpKeyType.QuickSave;
                        break;
                    case FPKey.Sys:
                        keyType = FpKeyType.System;
                        break;
                    case FPKey.Cancel:
                        keyType = FpKeyType.Esc;
                        break;
                    case FPKey.Touch:
                        keyType = FpKeyType.Touch;
                        break;
                    case FPKey.Undo:
                        keyType = FpKeyType.Undo;
                        break;
                    case FPKey.Redo:
                        keyType = FpKeyType.Redo;
                        break;
                    // softkey up, down, and return are not mapped
                    default:
                        keyType = FpKeyType.Unknown;
                        break;
                }
            }

            return keyType;
        }

        /// <summary>
        /// Builds the front panel key map for the given layout.
        /// The common entries always come first; the layout specific ones follow when requested.
        /// </summary>
        public static KeyMap[] GenerateKeymap(KeyboardLayout layout, bool addSoftkeyMappings)
        {
            KeyMap[] keymap;
            Dictionary<FPKey, string> layoutInputs;
            Dictionary<FPKey, RowCol> layoutRowCols;

            // The shortcut and position tables must come from the same layout, because each
            // shortcut entry takes its row and column from the position table.
            if (layout == KeyboardLayout.U4)
            {
                layoutInputs = FPKeyToInput4u;
                layoutRowCols = FPKeyToRowCol4u;
            }
            else if (layout == KeyboardLayout.U6)
            {
                layoutInputs = FPKeyToInput6u;
                layoutRowCols = FPKeyToRowCol6u;
            }
            else
            {
                // Callers must check for null, which is returned for every layout other than U4
                // and U6.
                return null;
            }

            // Both layout tables hold 21 entries and the common table holds 26. The array is
            // therefore 47 long with softkey mappings and 26 long without them.
            if (addSoftkeyMappings)
            {
                keymap = new KeyMap[FPKeyToInputCommon.Count + layoutInputs.Count];
            }
            else
            {
                keymap = new KeyMap[FPKeyToInputCommon.Count];
            }

            // Common entries fill the slots from 0 up, and layout entries start right after them.
            // For example, with 26 common entries the first layout entry goes to slot 26.
            AddEntriesToKeymap(ref keymap, FPKeyToInputCommon, 0, layoutRowCols);
            if (addSoftkeyMappings)
            {
                AddEntriesToKeymap(ref keymap, layoutInputs, FPKeyToInputCommon.Count, layoutRowCols);
            }

            return keymap;
        }

        /// <summary>
        /// Writes each entry to the slot at the start index plus its position in the dictionary's
        /// enumeration. The index advances even for entries that are skipped, so a skipped entry
        /// leaves its slot at the array's default value instead of shifting later entries down.
        /// This keeps the second call's start offset valid.
        /// </summary>
        private static void AddEntriesToKeymap(ref KeyMap[] keymap, Dictionary<FPKey, string> entriesToAdd, int index, Dictionary<FPKey, RowCol> translator)
        {
            foreach (KeyValuePair<FPKey, string> entry in entriesToAdd)
            {
                // An entry whose key has no position in this layout is skipped, because a KeyMap
                // needs a row and column.
                if (translator.ContainsKey(entry.Key))
                {
                    byte key;
                    byte modifiers;
                    if (!StringToKeyAndModifiers(entry.Value, out key, out modifiers))
                    {
                        // If the shortcut string fails to parse, its slot is left unwritten.
                        continue;
                    }

                    KeyMap keyMap = new KeyMap();
                    // The translator is indexed twice for the same key, so both coordinates come
                    // from one table entry.
                    keyMap.Row = translator[entry.Key].Row;
                    keyMap.Col = translator[entry.Key].Col;
                    keyMap.key = key;
                    keyMap.modifiers = modifiers;
                    keymap[index] = keyMap;
                }
                index++;
            }
        }

        // Parses "MODIFIERS,KEY" (modifiers separated by '|') or a single key name
        private static bool StringToKeyAndModifiers(string keyValue, out byte key, out byte modifiers)
        {
            // All outputs start at zero, so a failed parse reports false with no stale values from
            // an earlier call.
            bool success = false;
            modifiers = 0;
            key = 0;

            // Splits on commas and trims and uppercases every part, so "c|s, k" parses like
            // "C|S,K". A null string throws here.
            string[] parts = keyValue.Split(',').Select(p => p.Trim().ToUpper()).ToArray();
            if (parts.Length == 2)
            {
                // Empty names are dropped, so "C||S" gives the same mask as "C|S".
                string[] modifierNames = parts[0].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToArray();
                foreach (string modifierName in modifierNames)
                {
                    // Each known name ORs in one bit: C is 1, S is 2, A is 4 and G is 8. Unknown
                    // names are ignored and do not cause failure. For example, "C|A,R" gives
                    // modifiers 1|4 = 5 and looks up R, which gives 21.
                    switch (modifierName)
                    {
                        case "NONE":
                            break;
                        case "C":
                            modifiers |= 1;
                            break;
                        case "S":
                            modifiers |= 2;
                            break;
                        case "A":
                            modifiers |= 4;
                            break;
                        case "G":
                            modifiers |= 8;
                            break;
                    }
                }

                // A key of NONE succeeds with key 0, so a modifier-only entry such as "A,NONE"
                // yields modifiers 4 and key 0.
                if (parts[1].ToUpper() != "NONE")
                {
                    // The dictionary uses the default case-sensitive comparer, and this part is
                    // already uppercase, so lowercase key names still match.
                    success = KeyInputToHid.TryGetValue(parts[1], out key);
                }
                else
                {
                    success = true;
                }
            }
            else
            {
                // This branch handles one part and also three or more parts. It looks up the
                // original string without trimming or uppercasing, so "F1" matches but "f1" or "
                // F1" does not. Any spelling of "none" succeeds with key 0 and no modifiers.
                modifiers = 0;
                key = 0;
                if (keyValue.ToUpper() != "NONE")
                {
                    success = KeyInputToHid.TryGetValue(keyValue, out key);
                }
                else
                {
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Maps uppercase key names to USB HID keyboard usage codes. Letters run from 4 to 29,
        /// digits 1 to 9 run from 30 to 38, and 0 is 39. Lookups are exact and case-sensitive, and
        /// 50 has no name, so nothing maps to it.
        /// </summary>
        public static readonly Dictionary<string, byte> KeyInputToHid = new Dictionary<string, byte>
        {
            { "A", 4 },
            { "B", 5 },
            { "C", 6 },
            { "D", 7 },
            { "E", 8 },
            { "F", 9 },
            { "G", 10 },
            { "H", 11 },
            { "I", 12 },
            { "J", 13 },
            { "K", 14 },
            { "L", 15 },
            { "M", 16 },
            { "N", 17 },
            { "O", 18 },
            { "P", 19 },
            { "Q", 20 },
            { "R", 21 },
            { "S", 22 },
            { "T", 23 },
            { "U", 24 },
            { "V", 25 },
            { "W", 26 },
            { "X", 27 },
            { "Y", 28 },
            { "Z", 29 },
            { "1", 30 },
            { "2", 31 },
            { "3", 32 },
            { "4", 33 },
            { "5", 34 },
            { "6", 35 },
            { "7", 36 },
            { "8", 37 },
            { "9", 38 },
            { "0", 39 },
            { "ENTER", 40 },
            { "ESCAPE", 41 },
            { "BACKSPACE", 42 },
            { "TAB", 43 },
            { "SPACE", 44 },
            { "-", 45 },
            { "+", 46 },
            { "[", 47 },
            { "]", 48 },
            { "\\", 49 },
            { ";", 51 },
            { "'", 52 },
            { "`", 53 },
            { ",", 54 },
            { ".", 55 },
            { "/", 56 },
            { "CAPS_LOCK", 57 },
            { "F1", 58 },
            { "F2", 59 },
            { "F3", 60 },
            { "F4", 61 },
            { "F5", 62 },
            { "F6", 63 },
            { "F7", 64 },
            { "F8", 65 },
            { "F9", 66 },
            { "F10", 67 },
            { "F11", 68 },
            { "F12", 69 },
            { "PRINT_SCREEN", 70 },
            { "SCROLL_LOCK", 71 },
            { "PAUSE", 72 },
            { "INSERT", 73 },
            { "HOME", 74 },
            { "PAGEUP", 75 },
            { "DELETE", 76 },
            { "END", 77 },
            { "PAGEDOWN", 78 },
            { "RIGHT", 79 },
            { "LEFT", 80 },
            { "DOWN", 81 },
            { "UP", 82 },
            { "KEYPAD_NUM_LOCK", 83 },
            { "KEYPAD_DIVIDE", 84 },
            { "KEYPAD_MULTIPLY", 85 },
            { "KEYPAD_MINUS", 86 },
            { "KEYPAD_PLUS", 87 },
            { "KEYPAD_ENTER", 88 },
            { "KEYPAD_1", 89 },
            { "KEYPAD_2", 90 },
            { "KEYPAD_3", 91 },
            { "KEYPAD_4", 92 },
            { "KEYPAD_5", 93 },
            { "KEYPAD_6", 94 },
            { "KEYPAD_7", 95 },
            { "KEYPAD_8", 96 },
            { "KEYPAD_9", 97 },
            { "KEYPAD_0", 98 },
        };

        /// <summary>
        /// Holds the shortcuts every layout shares, as "MODIFIERS,KEY" strings parsed by
        /// StringToKeyAndModifiers. Every key here has a position in both layout tables, so each
        /// entry yields a KeyMap. These fill slots 0 to 25 of every generated keymap.
        /// </summary>
        public static readonly Dictionary<FPKey, string> FPKeyToInputCommon = new Dictionary<FPKey, string>
        {
            { FPKey.Alt, "A,NONE" },
            { FPKey.Ctrl, "C,NONE" },
            { FPKey.Del, "NONE,DELETE" },
            { FPKey.Left, "NONE,LEFT" },
            { FPKey.Right, "NONE,RIGHT" },
            { FPKey.Up, "NONE,UP" },
            { FPKey.Down, "NONE,DOWN" },
            { FPKey.Enter, "NONE,ENTER" },
            { FPKey.Help, "NONE,F1" },
            // use tab for the right knob
            { FPKey.RTab, "NONE,TAB" },
            { FPKey.Point, "NONE,." },
            { FPKey.Minus, "NONE,-" },
            { FPKey.Backspace, "NONE,BACKSPACE" },
            { FPKey.Cancel, "NONE,ESCAPE" },
            { FPKey.Undo, "C,Z" },
            // Redo mapping is in FPC
            { FPKey.N0, "NONE,0" },
            { FPKey.N1, "NONE,1" },
            { FPKey.N2, "NONE,2" },
            { FPKey.N3, "NONE,3" },
            { FPKey.N4, "NONE,4" },
            { FPKey.N5, "NONE,5" },
            { FPKey.N6, "NONE,6" },
            { FPKey.N7, "NONE,7" },
            { FPKey.N8, "NONE,8" },
            { FPKey.N9, "NONE,9" },
            { FPKey.Keyboard, "C|S,K" },
            // virtual mouse toggle in FPC
        };

        /// <summary>
        /// Holds the U4 function-key shortcuts, which GenerateKeymap adds only when softkey
        /// mappings are requested. The "NONE" entries A4 and C5 parse to key 0 with no modifiers,
        /// so they still occupy written slots with zero codes.
        /// </summary>
        public static readonly Dictionary<FPKey, string> FPKeyToInput4u = new Dictionary<FPKey, string>
        {
            { FPKey.A1, "C|S,F" },
            { FPKey.A2, "C|A,K" },
            { FPKey.A3, "C|A,P" },
            { FPKey.A4, "NONE" },
            // peak tresh in FPC
            { FPKey.A5, "C,M" },
            { FPKey.B1, "C|S,A" },
            { FPKey.B2, "C|A,B" },
            { FPKey.B3, "C|A,T" },
            // trace detect in FPC
            { FPKey.B4, "C,R" },
            { FPKey.B5, "C,U" },
            { FPKey.C1, "C|S,W" },
            { FPKey.C2, "C|S,T" },
            { FPKey.C3, "C|S,O" },
            { FPKey.C4, "C,S" },
            { FPKey.C5, "NONE" },
            { FPKey.D1, "C|S,M" },
            { FPKey.D2, "C|A,E" },
            { FPKey.D3, "C|S,V" },
            { FPKey.D4, "C,Q" },
            { FPKey.D5, "C|A,R" },
            { FPKey.Sys, "C|S,Y" },
        };

        /// <summary>
        /// Holds the U6 shortcuts, which follow the key's function rather than its grid name. For
        /// example, UserPreset is "C,U" both as B5 on U4 and as B4 here. D3 and E2 carry "NONE" for
        /// UserMenu and SingleContinuous, matching A4 and C5 on U4.
        /// </summary>
        public static readonly Dictionary<FPKey, string> FPKeyToInput6u = new Dictionary<FPKey, string>
        {
            { FPKey.A1, "C|S,F" },
            { FPKey.A2, "C|A,K" },
            { FPKey.A3, "C|A,P" },
            // peak tresh in FPC
            { FPKey.A4, "C,M" },
            { FPKey.B1, "C|S,A" },
            { FPKey.B2, "C|A,B" },
            { FPKey.B3, "C|A,T" },
            // trace detect in FPC
            { FPKey.B4, "C,U" },
            { FPKey.C1, "C|S,W" },
            { FPKey.C2, "C|S,T" },
            { FPKey.C3, "C|S,O" },
            { FPKey.C4, "C,R" },
            { FPKey.D1, "C|A,E" },
            { FPKey.D2, "C|S,V" },
            { FPKey.D3, "NONE" },
            { FPKey.D4, "C,S" },
            { FPKey.E1, "C|S,M" },
            { FPKey.E2, "NONE" },
            { FPKey.E3, "C|A,R" },
            { FPKey.E4, "C,Q" },
            { FPKey.Sys, "C|S,Y" },
        };

        /// <summary>
        /// Gives the U4 matrix positions, with rows 0 to 9 and columns 0 to 4. Lettered row A sits
        /// on matrix row 9 and D on row 6. Unlisted positions such as (0,0) and (0,1) make
        /// RowColToFPKey return NA.
        /// </summary>
        public static readonly Dictionary<FPKey, RowCol> FPKeyToRowCol4u = new Dictionary<FPKey, RowCol>
        {
            { FPKey.A1, new RowCol(9, 0) },
            { FPKey.A2, new RowCol(9, 1) },
            { FPKey.A3, new RowCol(9, 2) },
            { FPKey.A4, new RowCol(9, 3) },
            { FPKey.A5, new RowCol(9, 4) },
            { FPKey.B1, new RowCol(8, 0) },
            { FPKey.B2, new RowCol(8, 1) },
            { FPKey.B3, new RowCol(8, 2) },
            { FPKey.B4, new RowCol(8, 3) },
            { FPKey.B5, new RowCol(8, 4) },
            { FPKey.C1, new RowCol(7, 0) },
            { FPKey.C2, new RowCol(7, 1) },
            { FPKey.C3, new RowCol(7, 2) },
            { FPKey.C4, new RowCol(7, 3) },
            { FPKey.C5, new RowCol(7, 4) },
            { FPKey.D1, new RowCol(6, 0) },
            { FPKey.D2, new RowCol(6, 1) },
            { FPKey.D3, new RowCol(6, 2) },
            { FPKey.D4, new RowCol(6, 3) },
            { FPKey.D5, new RowCol(6, 4) },
            { FPKey.Left, new RowCol(5, 0) },
            { FPKey.Up, new RowCol(5, 2) },
            { FPKey.Right, new RowCol(5, 4) },
            { FPKey.Enter, new RowCol(5, 1) },
            { FPKey.Down, new RowCol(5, 3) },
            { FPKey.Backspace, new RowCol(4, 3) },
            { FPKey.Cancel, new RowCol(4, 4) },
            { FPKey.N9, new RowCol(4, 2) },
            { FPKey.N8, new RowCol(4, 1) },
            { FPKey.N7, new RowCol(4, 0) },
            { FPKey.RTab, new RowCol(3, 4) },
            { FPKey.Del, new RowCol(3, 3) },
            { FPKey.N6, new RowCol(3, 2) },
            { FPKey.N5, new RowCol(3, 1) },
            { FPKey.N4, new RowCol(3, 0) },
            { FPKey.Keyboard, new RowCol(2, 4) },
            { FPKey.Ctrl, new RowCol(2, 3) },
            { FPKey.N3, new RowCol(2, 2) },
            { FPKey.N2, new RowCol(2, 1) },
            { FPKey.N1, new RowCol(2, 0) },
            { FPKey.Touch, new RowCol(1, 4) },
            { FPKey.Alt, new RowCol(1, 3) },
            { FPKey.Minus, new RowCol(1, 2) },
            { FPKey.Point, new RowCol(1, 1) },
            { FPKey.N0, new RowCol(1, 0) },
            { FPKey.Undo, new RowCol(0, 4) },
            { FPKey.Help, new RowCol(0, 3) },
            { FPKey.Sys, new RowCol(0, 2) },
        };

        /// <summary>
        /// Gives the U6 matrix positions, with rows 0 to 12 and columns 0 to 3. Lettered row A sits
        /// on matrix row 12 and E on row 8. Down is alone on row 6, and (5,1) is unused, so those
        /// gaps return NA from RowColToFPKey.
        /// </summary>
        public static readonly Dictionary<FPKey, RowCol> FPKeyToRowCol6u = new Dictionary<FPKey, RowCol>
        {
            { FPKey.A1, new RowCol(12, 0) },
            { FPKey.A2, new RowCol(12, 1) },
            { FPKey.A3, new RowCol(12, 2) },
            { FPKey.A4, new RowCol(12, 3) },
            { FPKey.B1, new RowCol(11, 0) },
            { FPKey.B2, new RowCol(11, 1) },
            { FPKey.B3, new RowCol(11, 2) },
            { FPKey.B4, new RowCol(11, 3) },
            { FPKey.C1, new RowCol(10, 0) },
            { FPKey.C2, new RowCol(10, 1) },
            { FPKey.C3, new RowCol(10, 2) },
            { FPKey.C4, new RowCol(10, 3) },
            { FPKey.D1, new RowCol(9, 0) },
            { FPKey.D2, new RowCol(9, 1) },
            { FPKey.D3, new RowCol(9, 2) },
            { FPKey.D4, new RowCol(9, 3) },
            { FPKey.E1, new RowCol(8, 0) },
            { FPKey.E2, new RowCol(8, 1) },
            { FPKey.E3, new RowCol(8, 2) },
            { FPKey.E4, new RowCol(8, 3) },
            { FPKey.Left, new RowCol(7, 0) },
            { FPKey.Up, new RowCol(7, 1) },
            { FPKey.Right, new RowCol(7, 2) },
            { FPKey.Enter, new RowCol(7, 3) },
            { FPKey.Down, new RowCol(6, 1) },
            { FPKey.Sys, new RowCol(5, 0) },
            { FPKey.Help, new RowCol(5, 2) },
            { FPKey.Cancel, new RowCol(5, 3) },
            { FPKey.N7, new RowCol(4, 0) },
            { FPKey.N8, new RowCol(4, 1) },
            { FPKey.N9, new RowCol(4, 2) },
            { FPKey.Backspace, new RowCol(4, 3) },
            { FPKey.N4, new RowCol(3, 0) },
            { FPKey.N5, new RowCol(3, 1) },
            { FPKey.N6, new RowCol(3, 2) },
            { FPKey.Del, new RowCol(3, 3) },
            { FPKey.N1, new RowCol(2, 0) },
            { FPKey.N2, new RowCol(2, 1) },
            { FPKey.N3, new RowCol(2, 2) },
            { FPKey.Ctrl, new RowCol(2, 3) },
            { FPKey.N0, new RowCol(1, 0) },
            { FPKey.Point, new RowCol(1, 1) },
            { FPKey.Minus, new RowCol(1, 2) },
            { FPKey.Alt, new RowCol(1, 3) },
            { FPKey.Undo, new RowCol(0, 0) },
            { FPKey.Touch, new RowCol(0, 1) },
            { FPKey.Keyboard, new RowCol(0, 2) },
            { FPKey.RTab, new RowCol(0, 3) },
        };
    }
}
