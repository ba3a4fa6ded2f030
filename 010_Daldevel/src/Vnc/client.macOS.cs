/*
 * Converts a 32-bit keySym value into another 32-bit code in one static method and reports through
 * a bool whether a conversion exists. Values in two low ranges pass through unchanged. Values
 * tagged with 0x01 in their top byte lose that tag. Every other value is looked up in a long
 * switch whose entries are grouped under labels, and each group's results share one high byte.
 * There are no fields and no shared state, so calls need no setup and no ordering. A false return
 * always comes with a result of 0, so callers must test the bool before using the output.
 */
namespace Daldevel.Vnc
{
    /// <summary>
    /// Holds only the lookup below. Being static, it cannot be instantiated and has no fields that
    /// need setting before the method is called.
    /// </summary>
    static class Keymap
    {
        /// <summary>
        /// Tries three stages in a fixed order, and the first one that applies decides the answer:
        /// the pass-through ranges, then the 0x01 top-byte tag, then the switch. The out parameter
        /// is assigned on every path, as C# requires. True means result holds the converted code.
        /// False means no stage matched and result is 0. The method allocates nothing and throws
        /// nothing, so it can be called once per key event.
        /// </summary>
        public static bool TryMapKeySym(uint keySym, out uint result)
        {
            // && binds tighter than ||, so this tests two separate inclusive ranges, 0x20–0x7E and
            // 0xA0–0xFF. For example, 0x41 and 0xE9 pass. 0x00–0x1F and 0x7F–0x9F fail here, lack
            // the 0x01 top byte and have no switch case, so they end with false and result 0.
            if (keySym >= 0x0020 && keySym <= 0x007E || keySym >= 0x00A0 && keySym <= 0x00FF)
            {
                // Identity mapping: the output equals the input, so 0x41 yields 0x41. No other
                // stage sees these values.
                result = keySym;
                return true;
            }
            // Matches only when bits 24–31 equal exactly 0x01; the lower 24 bits may be anything.
            // 0x010020AC matches. 0x020020AC does not, and it ends with false because it is above
            // every switch case. 0x000020AC does not match either, and it goes on to the switch.
            if ((keySym & 0xFF000000) == 0x01000000)
            {
                // Clearing the top byte keeps the low 24 bits, so 0x010020AC becomes 0x000020AC.
                // The stripped value is returned directly and is not looked up again. So
                // 0x010020AC yields 0x20AC, while a plain 0x000020AC is caught by the switch below
                // and yields 0x13a4.
                result = keySym & 0x00FFFFFFu;
                // True is returned without checking the value. For 0x01000000 itself, result is 0
                // yet the method returns true. This is the only path where true comes with a zero
                // result, because the identity branch never outputs anything below 0x20.
                return true;
            }
            // Reached only when neither earlier test applied. Each case is an exact match on the
            // whole value. Every case label is below 0x10000, so any input above 0xFFFF that lacks
            // the 0x01 top byte reaches the default and fails. Within each labelled group, every
            // result has the same high byte, from 0x01xx for the first group up to 0x13xx for the
            // last.
            switch (keySym)
            {
                // Latin 2.
                case 0x0104: result = 0x01a1; break;
                // Results in this group run from 0x01a1 to 0x01ff and are not in input order. Many
                // adjacent inputs form pairs whose results differ by a fixed step. 0x0104 gives
                // 0x01a1 and 0x0105 gives 0x01b1, a step of 0x10. 0x0106 gives 0x01c6 and 0x0107
                // gives 0x01e6, a step of 0x20. Use this to check a new pair before adding it.
                case 0x02D8: result = 0x01a2; break;
                case 0x0141: result = 0x01a3; break;
                case 0x013D: result = 0x01a5; break;
                case 0x015A: result = 0x01a6; break;
                case 0x0160: result = 0x01a9; break;
                case 0x015E: result = 0x01aa; break;
                case 0x0164: result = 0x01ab; break;
                case 0x0179: result = 0x01ac; break;
                case 0x017D: result = 0x01ae; break;
                case 0x017B: result = 0x01af; break;
                case 0x0105: result = 0x01b1; break;
                case 0x02DB: result = 0x01b2; break;
                case 0x0142: result = 0x01b3; break;
                case 0x013E: result = 0x01b5; break;
                case 0x015B: result = 0x01b6; break;
                case 0x02C7: result = 0x01b7; break;
                case 0x0161: result = 0x01b9; break;
                case 0x015F: result = 0x01ba; break;
                case 0x0165: result = 0x01bb; break;
                case 0x017A: result = 0x01bc; break;
                case 0x02DD: result = 0x01bd; break;
                case 0x017E: result = 0x01be; break;
                case 0x017C: result = 0x01bf; break;
                case 0x0154: result = 0x01c0; break;
                case 0x0102: result = 0x01c3; break;
                case 0x0139: result = 0x01c5; break;
                case 0x0106: result = 0x01c6; break;
                case 0x010C: result = 0x01c8; break;
                case 0x0118: result = 0x01ca; break;
                case 0x011A: result = 0x01cc; break;
                case 0x010E: result = 0x01cf; break;
                case 0x0110: result = 0x01d0; break;
                case 0x0143: result = 0x01d1; break;
                case 0x0147: result = 0x01d2; break;
                case 0x0150: result = 0x01d5; break;
                case 0x0158: result = 0x01d8; break;
                case 0x016E: result = 0x01d9; break;
                case 0x0170: result = 0x01db; break;
                case 0x0162: result = 0x01de; break;
                case 0x0155: result = 0x01e0; break;
                case 0x0103: result = 0x01e3; break;
                case 0x013A: result = 0x01e5; break;
                case 0x0107: result = 0x01e6; break;
                case 0x010D: result = 0x01e8; break;
                case 0x0119: result = 0x01ea; break;
                case 0x011B: result = 0x01ec; break;
                case 0x010F: result = 0x01ef; break;
                case 0x0111: result = 0x01f0; break;
                case 0x0144: result = 0x01f1; break;
                case 0x0148: result = 0x01f2; break;
                case 0x0151: result = 0x01f5; break;
                case 0x0159: result = 0x01f8; break;
                case 0x016F: result = 0x01f9; break;
                case 0x0171: result = 0x01fb; break;
                case 0x0163: result = 0x01fe; break;
                // Last entry of the 0x01xx block. Not every slot from 0x01a1 to 0x01ff is
                // produced: 0x01a4 and 0x01a7, for example, have no case.
                case 0x02D9: result = 0x01ff; break;
                // Latin 3.
                case 0x0126: result = 0x02a1; break;
                // This group produces 0x02xx results and follows the same pairing steps as the
                // previous one. 0x0126 gives 0x02a1 and 0x0127 gives 0x02b1 (step 0x10). 0x010A
                // gives 0x02c5 and 0x010B gives 0x02e5 (step 0x20).
                case 0x0124: result = 0x02a6; break;
                case 0x0130: result = 0x02a9; break;
                case 0x011E: result = 0x02ab; break;
                case 0x0134: result = 0x02ac; break;
                case 0x0127: result = 0x02b1; break;
                case 0x0125: result = 0x02b6; break;
                case 0x0131: result = 0x02b9; break;
                case 0x011F: result = 0x02bb; break;
                case 0x0135: result = 0x02bc; break;
                case 0x010A: result = 0x02c5; break;
                case 0x0108: result = 0x02c6; break;
                case 0x0120: result = 0x02d5; break;
                case 0x011C: result = 0x02d8; break;
                case 0x016C: result = 0x02dd; break;
                case 0x015C: result = 0x02de; break;
                case 0x010B: result = 0x02e5; break;
                case 0x0109: result = 0x02e6; break;
                case 0x0121: result = 0x02f5; break;
                case 0x011D: result = 0x02f8; break;
                case 0x016D: result = 0x02fd; break;
                case 0x015D: result = 0x02fe; break;
                // Latin 4.
                case 0x0138: result = 0x03a2; break;
                // This group produces 0x03xx results. The pair steps mostly hold: 0x0156 gives
                // 0x03a3 and 0x0157 gives 0x03b3, and 0x0100 gives 0x03c0 and 0x0101 gives 0x03e0.
                // 0x014A and 0x014B break the pattern, giving 0x03bd and 0x03bf, which are only 2
                // apart.
                case 0x0156: result = 0x03a3; break;
                case 0x0128: result = 0x03a5; break;
                case 0x013B: result = 0x03a6; break;
                case 0x0112: result = 0x03aa; break;
                case 0x0122: result = 0x03ab; break;
                case 0x0166: result = 0x03ac; break;
                case 0x0157: result = 0x03b3; break;
                case 0x0129: result = 0x03b5; break;
                case 0x013C: result = 0x03b6; break;
                case 0x0113: result = 0x03ba; break;
                case 0x0123: result = 0x03bb; break;
                case 0x0167: result = 0x03bc; break;
                case 0x014A: result = 0x03bd; break;
                case 0x014B: result = 0x03bf; break;
                case 0x0100: result = 0x03c0; break;
                case 0x012E: result = 0x03c7; break;
                case 0x0116: result = 0x03cc; break;
                case 0x012A: result = 0x03cf; break;
                case 0x0145: result = 0x03d1; break;
                case 0x014C: result = 0x03d2; break;
                case 0x0136: result = 0x03d3; break;
                case 0x0172: result = 0x03d9; break;
                case 0x0168: result = 0x03dd; break;
                case 0x016A: result = 0x03de; break;
                case 0x0101: result = 0x03e0; break;
                case 0x012F: result = 0x03e7; break;
                case 0x0117: result = 0x03ec; break;
                case 0x012B: result = 0x03ef; break;
                case 0x0146: result = 0x03f1; break;
                case 0x014D: result = 0x03f2; break;
                case 0x0137: result = 0x03f3; break;
                case 0x0173: result = 0x03f9; break;
                case 0x0169: result = 0x03fd; break;
                case 0x016B: result = 0x03fe; break;
                // Katakana.
                case 0x203E: result = 0x047e; break;
                // This group produces 0x04xx results. The first entry, 0x203E to 0x047e, is the
                // only one below 0x04a1. The rest fill 0x04a1–0x04df in result order, not input
                // order. For example, 0x30A1 gives 0x04a7 while the next input, 0x30A2, gives
                // 0x04b1, so no offset formula reproduces this block.
                case 0x3002: result = 0x04a1; break;
                case 0x300C: result = 0x04a2; break;
                case 0x300D: result = 0x04a3; break;
                case 0x3001: result = 0x04a4; break;
                case 0x30FB: result = 0x04a5; break;
                case 0x30F2: result = 0x04a6; break;
                case 0x30A1: result = 0x04a7; break;
                case 0x30A3: result = 0x04a8; break;
                case 0x30A5: result = 0x04a9; break;
                case 0x30A7: result = 0x04aa; break;
                case 0x30A9: result = 0x04ab; break;
                case 0x30E3: result = 0x04ac; break;
                case 0x30E5: result = 0x04ad; break;
                case 0x30E7: result = 0x04ae; break;
                case 0x30C3: result = 0x04af; break;
                case 0x30FC: result = 0x04b0; break;
                case 0x30A2: result = 0x04b1; break;
                case 0x30A4: result = 0x04b2; break;
                case 0x30A6: result = 0x04b3; break;
                case 0x30A8: result = 0x04b4; break;
                case 0x30AA: result = 0x04b5; break;
                case 0x30AB: result = 0x04b6; break;
                case 0x30AD: result = 0x04b7; break;
                case 0x30AF: result = 0x04b8; break;
                case 0x30B1: result = 0x04b9; break;
                case 0x30B3: result = 0x04ba; break;
                case 0x30B5: result = 0x04bb; break;
                case 0x30B7: result = 0x04bc; break;
                case 0x30B9: result = 0x04bd; break;
                case 0x30BB: result = 0x04be; break;
                case 0x30BD: result = 0x04bf; break;
                case 0x30BF: result = 0x04c0; break;
                case 0x30C1: result = 0x04c1; break;
                case 0x30C4: result = 0x04c2; break;
                case 0x30C6: result = 0x04c3; break;
                case 0x30C8: result = 0x04c4; break;
                case 0x30CA: result = 0x04c5; break;
                case 0x30CB: result = 0x04c6; break;
                case 0x30CC: result = 0x04c7; break;
                case 0x30CD: result = 0x04c8; break;
                case 0x30CE: result = 0x04c9; break;
                case 0x30CF: result = 0x04ca; break;
                case 0x30D2: result = 0x04cb; break;
                case 0x30D5: result = 0x04cc; break;
                case 0x30D8: result = 0x04cd; break;
                case 0x30DB: result = 0x04ce; break;
                case 0x30DE: result = 0x04cf; break;
                case 0x30DF: result = 0x04d0; break;
                case 0x30E0: result = 0x04d1; break;
                case 0x30E1: result = 0x04d2; break;
                case 0x30E2: result = 0x04d3; break;
                case 0x30E4: result = 0x04d4; break;
                case 0x30E6: result = 0x04d5; break;
                case 0x30E8: result = 0x04d6; break;
                case 0x30E9: result = 0x04d7; break;
                case 0x30EA: result = 0x04d8; break;
                case 0x30EB: result = 0x04d9; break;
                case 0x30EC: result = 0x04da; break;
                case 0x30ED: result = 0x04db; break;
                case 0x30EF: result = 0x04dc; break;
                case 0x30F3: result = 0x04dd; break;
                case 0x309B: result = 0x04de; break;
                case 0x309C: result = 0x04df; break;
                // Arabic.
                case 0x060C: result = 0x05ac; break;
                // Every entry in this group follows result = input − 0x60. For example, 0x0628 −
                // 0x60 = 0x05c8, and 0x060C − 0x60 = 0x05ac. The inputs have gaps, for instance
                // 0x063B–0x063F, and those values fall through to the default and return false.
                case 0x061B: result = 0x05bb; break;
                case 0x061F: result = 0x05bf; break;
                case 0x0621: result = 0x05c1; break;
                case 0x0622: result = 0x05c2; break;
                case 0x0623: result = 0x05c3; break;
                case 0x0624: result = 0x05c4; break;
                case 0x0625: result = 0x05c5; break;
                case 0x0626: result = 0x05c6; break;
                case 0x0627: result = 0x05c7; break;
                case 0x0628: result = 0x05c8; break;
                case 0x0629: result = 0x05c9; break;
                case 0x062A: result = 0x05ca; break;
                case 0x062B: result = 0x05cb; break;
                case 0x062C: result = 0x05cc; break;
                case 0x062D: result = 0x05cd; break;
                case 0x062E: result = 0x05ce; break;
                case 0x062F: result = 0x05cf; break;
                case 0x0630: result = 0x05d0; break;
                case 0x0631: result = 0x05d1; break;
                case 0x0632: result = 0x05d2; break;
                case 0x0633: result = 0x05d3; break;
                case 0x0634: result = 0x05d4; break;
                case 0x0635: result = 0x05d5; break;
                case 0x0636: result = 0x05d6; break;
                case 0x0637: result = 0x05d7; break;
                case 0x0638: result = 0x05d8; break;
                case 0x0639: result = 0x05d9; break;
                case 0x063A: result = 0x05da; break;
                case 0x0640: result = 0x05e0; break;
                case 0x0641: result = 0x05e1; break;
                case 0x0642: result = 0x05e2; break;
                case 0x0643: result = 0x05e3; break;
                case 0x0644: result = 0x05e4; break;
                case 0x0645: result = 0x05e5; break;
                case 0x0646: result = 0x05e6; break;
                case 0x0647: result = 0x05e7; break;
                case 0x0648: result = 0x05e8; break;
                case 0x0649: result = 0x05e9; break;
                case 0x064A: result = 0x05ea; break;
                case 0x064B: result = 0x05eb; break;
                case 0x064C: result = 0x05ec; break;
                case 0x064D: result = 0x05ed; break;
                case 0x064E: result = 0x05ee; break;
                case 0x064F: result = 0x05ef; break;
                case 0x0650: result = 0x05f0; break;
                case 0x0651: result = 0x05f1; break;
                case 0x0652: result = 0x05f2; break;
                // Cyrillic.
                case 0x0452: result = 0x06a1; break;
                // This group produces 0x06xx results. Entries from 0x0450 upward give 0x06a_ and
                // entries from 0x0400 give 0x06b_, 0x10 apart: 0x0451 gives 0x06a3 and 0x0401
                // gives 0x06b3. No case exists for 0x045D or 0x040D, so 0x06ad and 0x06bd are
                // never produced.
                case 0x0453: result = 0x06a2; break;
                case 0x0451: result = 0x06a3; break;
                case 0x0454: result = 0x06a4; break;
                case 0x0455: result = 0x06a5; break;
                case 0x0456: result = 0x06a6; break;
                case 0x0457: result = 0x06a7; break;
                case 0x0458: result = 0x06a8; break;
                case 0x0459: result = 0x06a9; break;
                case 0x045A: result = 0x06aa; break;
                case 0x045B: result = 0x06ab; break;
                case 0x045C: result = 0x06ac; break;
                case 0x045E: result = 0x06ae; break;
                case 0x045F: result = 0x06af; break;
                // This is the one entry in the group from outside the 0x04xx inputs. It fills the
                // 0x06b0 slot between the two 0x06a_ and 0x06b_ runs.
                case 0x2116: result = 0x06b0; break;
                case 0x0402: result = 0x06b1; break;
                case 0x0403: result = 0x06b2; break;
                case 0x0401: result = 0x06b3; break;
                case 0x0404: result = 0x06b4; break;
                case 0x0405: result = 0x06b5; break;
                case 0x0406: result = 0x06b6; break;
                case 0x0407: result = 0x06b7; break;
                case 0x0408: result = 0x06b8; break;
                case 0x0409: result = 0x06b9; break;
                case 0x040A: result = 0x06ba; break;
                case 0x040B: result = 0x06bb; break;
                case 0x040C: result = 0x06bc; break;
                case 0x040E: result = 0x06be; break;
                case 0x040F: result = 0x06bf; break;
                // For inputs 0x0430–0x044F, the result is 0x20 below the result of the input 0x20
                // lower. 0x0446 gives 0x06c3 and 0x0426 gives 0x06e3. 0x044E gives 0x06c0 and
                // 0x042E gives 0x06e0. Results are in result order, so the inputs jump about.
                case 0x044E: result = 0x06c0; break;
                case 0x0430: result = 0x06c1; break;
                case 0x0431: result = 0x06c2; break;
                case 0x0446: result = 0x06c3; break;
                case 0x0434: result = 0x06c4; break;
                case 0x0435: result = 0x06c5; break;
                case 0x0444: result = 0x06c6; break;
                case 0x0433: result = 0x06c7; break;
                case 0x0445: result = 0x06c8; break;
                case 0x0438: result = 0x06c9; break;
                case 0x0439: result = 0x06ca; break;
                case 0x043A: result = 0x06cb; break;
                case 0x043B: result = 0x06cc; break;
                case 0x043C: result = 0x06cd; break;
                case 0x043D: result = 0x06ce; break;
                case 0x043E: result = 0x06cf; break;
                case 0x043F: result = 0x06d0; break;
                case 0x044F: result = 0x06d1; break;
                case 0x0440: result = 0x06d2; break;
                case 0x0441: result = 0x06d3; break;
                case 0x0442: result = 0x06d4; break;
                case 0x0443: result = 0x06d5; break;
                case 0x0436: result = 0x06d6; break;
                case 0x0432: result = 0x06d7; break;
                case 0x044C: result = 0x06d8; break;
                case 0x044B: result = 0x06d9; break;
                case 0x0437: result = 0x06da; break;
                case 0x0448: result = 0x06db; break;
                case 0x044D: result = 0x06dc; break;
                case 0x0449: result = 0x06dd; break;
                case 0x0447: result = 0x06de; break;
                case 0x044A: result = 0x06df; break;
                // Counterpart run for inputs 0x0410–0x042F, filling 0x06e0–0x06ff. Each entry here
                // must stay exactly 0x20 above its partner in the block above, or the two runs
                // drift apart.
                case 0x042E: result = 0x06e0; break;
                case 0x0410: result = 0x06e1; break;
                case 0x0411: result = 0x06e2; break;
                case 0x0426: result = 0x06e3; break;
                case 0x0414: result = 0x06e4; break;
                case 0x0415: result = 0x06e5; break;
                case 0x0424: result = 0x06e6; break;
                case 0x0413: result = 0x06e7; break;
                case 0x0425: result = 0x06e8; break;
                case 0x0418: result = 0x06e9; break;
                case 0x0419: result = 0x06ea; break;
                case 0x041A: result = 0x06eb; break;
                case 0x041B: result = 0x06ec; break;
                case 0x041C: result = 0x06ed; break;
                case 0x041D: result = 0x06ee; break;
                case 0x041E: result = 0x06ef; break;
                case 0x041F: result = 0x06f0; break;
                case 0x042F: result = 0x06f1; break;
                case 0x0420: result = 0x06f2; break;
                case 0x0421: result = 0x06f3; break;
                case 0x0422: result = 0x06f4; break;
                case 0x0423: result = 0x06f5; break;
                case 0x0416: result = 0x06f6; break;
                case 0x0412: result = 0x06f7; break;
                case 0x042C: result = 0x06f8; break;
                case 0x042B: result = 0x06f9; break;
                case 0x0417: result = 0x06fa; break;
                case 0x0428: result = 0x06fb; break;
                case 0x042D: result = 0x06fc; break;
                case 0x0429: result = 0x06fd; break;
                case 0x0427: result = 0x06fe; break;
                case 0x042A: result = 0x06ff; break;
                // Greek.
                case 0x0386: result = 0x07a1; break;
                // This group produces 0x07xx results. From 0x0391 to 0x03A9 the result is input +
                // 0x430, so 0x0391 gives 0x07c1, with one exception: 0x03A3 gives 0x07d2, not
                // 0x07d3. There is no case for 0x03A2, so it fails.
                case 0x0388: result = 0x07a2; break;
                case 0x0389: result = 0x07a3; break;
                case 0x038A: result = 0x07a4; break;
                case 0x03AA: result = 0x07a5; break;
                case 0x038C: result = 0x07a7; break;
                case 0x038E: result = 0x07a8; break;
                case 0x03AB: result = 0x07a9; break;
                case 0x038F: result = 0x07ab; break;
                case 0x0385: result = 0x07ae; break;
                case 0x2015: result = 0x07af; break;
                case 0x03AC: result = 0x07b1; break;
                case 0x03AD: result = 0x07b2; break;
                case 0x03AE: result = 0x07b3; break;
                case 0x03AF: result = 0x07b4; break;
                case 0x03CA: result = 0x07b5; break;
                case 0x0390: result = 0x07b6; break;
                case 0x03CC: result = 0x07b7; break;
                case 0x03CD: result = 0x07b8; break;
                case 0x03CB: result = 0x07b9; break;
                case 0x03B0: result = 0x07ba; break;
                case 0x03CE: result = 0x07bb; break;
                case 0x0391: result = 0x07c1; break;
                case 0x0392: result = 0x07c2; break;
                case 0x0393: result = 0x07c3; break;
                case 0x0394: result = 0x07c4; break;
                case 0x0395: result = 0x07c5; break;
                case 0x0396: result = 0x07c6; break;
                case 0x0397: result = 0x07c7; break;
                case 0x0398: result = 0x07c8; break;
                case 0x0399: result = 0x07c9; break;
                case 0x039A: result = 0x07ca; break;
                case 0x039B: result = 0x07cb; break;
                case 0x039C: result = 0x07cc; break;
                case 0x039D: result = 0x07cd; break;
                case 0x039E: result = 0x07ce; break;
                case 0x039F: result = 0x07cf; break;
                case 0x03A0: result = 0x07d0; break;
                case 0x03A1: result = 0x07d1; break;
                case 0x03A3: result = 0x07d2; break;
                case 0x03A4: result = 0x07d4; break;
                case 0x03A5: result = 0x07d5; break;
                case 0x03A6: result = 0x07d6; break;
                case 0x03A7: result = 0x07d7; break;
                case 0x03A8: result = 0x07d8; break;
                case 0x03A9: result = 0x07d9; break;
                // The same +0x430 rule holds from 0x03B1 to 0x03C9, so 0x03B1 gives 0x07e1, except
                // for the two adjacent entries 0x03C3 and 0x03C2. These give 0x07f2 and 0x07f3,
                // the opposite of what the rule would give.
                case 0x03B1: result = 0x07e1; break;
                case 0x03B2: result = 0x07e2; break;
                case 0x03B3: result = 0x07e3; break;
                case 0x03B4: result = 0x07e4; break;
                case 0x03B5: result = 0x07e5; break;
                case 0x03B6: result = 0x07e6; break;
                case 0x03B7: result = 0x07e7; break;
                case 0x03B8: result = 0x07e8; break;
                case 0x03B9: result = 0x07e9; break;
                case 0x03BA: result = 0x07ea; break;
                case 0x03BB: result = 0x07eb; break;
                case 0x03BC: result = 0x07ec; break;
                case 0x03BD: result = 0x07ed; break;
                case 0x03BE: result = 0x07ee; break;
                case 0x03BF: result = 0x07ef; break;
                case 0x03C0: result = 0x07f0; break;
                case 0x03C1: result = 0x07f1; break;
                case 0x03C3: result = 0x07f2; break;
                case 0x03C2: result = 0x07f3; break;
                case 0x03C4: result = 0x07f4; break;
                case 0x03C5: result = 0x07f5; break;
                case 0x03C6: result = 0x07f6; break;
                case 0x03C7: result = 0x07f7; break;
                case 0x03C8: result = 0x07f8; break;
                case 0x03C9: result = 0x07f9; break;
                // Technical.
                case 0x23B7: result = 0x08a1; break;
                // This group produces 0x08xx results with no arithmetic pattern, and the results
                // are not in input order. 0x2264 gives 0x08bc and 0x2265 gives 0x08be, while
                // 0x2260 gives 0x08bd between them. The one consecutive run is 0x2190–0x2193 to
                // 0x08fb–0x08fe, where result = input − 0x1895.
                case 0x250C: result = 0x08a2; break;
                case 0x2500: result = 0x08a3; break;
                case 0x2320: result = 0x08a4; break;
                case 0x2321: result = 0x08a5; break;
                case 0x2502: result = 0x08a6; break;
                case 0x23A1: result = 0x08a7; break;
                case 0x23A3: result = 0x08a8; break;
                case 0x23A4: result = 0x08a9; break;
                case 0x23A6: result = 0x08aa; break;
                case 0x239B: result = 0x08ab; break;
                case 0x239D: result = 0x08ac; break;
                case 0x239E: result = 0x08ad; break;
                case 0x23A0: result = 0x08ae; break;
                case 0x23A8: result = 0x08af; break;
                case 0x23AC: result = 0x08b0; break;
                case 0x2264: result = 0x08bc; break;
                case 0x2260: result = 0x08bd; break;
                case 0x2265: result = 0x08be; break;
                case 0x222B: result = 0x08bf; break;
                case 0x2234: result = 0x08c0; break;
                case 0x221D: result = 0x08c1; break;
                case 0x221E: result = 0x08c2; break;
                case 0x2207: result = 0x08c5; break;
                case 0x223C: result = 0x08c8; break;
                case 0x2243: result = 0x08c9; break;
                case 0x21D4: result = 0x08cd; break;
                case 0x21D2: result = 0x08ce; break;
                case 0x2261: result = 0x08cf; break;
                case 0x221A: result = 0x08d6; break;
                case 0x2282: result = 0x08da; break;
                case 0x2283: result = 0x08db; break;
                case 0x2229: result = 0x08dc; break;
                case 0x222A: result = 0x08dd; break;
                case 0x2227: result = 0x08de; break;
                case 0x2228: result = 0x08df; break;
                case 0x2202: result = 0x08ef; break;
                // The only entry in this group whose input is below 0x2000.
                case 0x0192: result = 0x08f6; break;
                case 0x2190: result = 0x08fb; break;
                case 0x2191: result = 0x08fc; break;
                case 0x2192: result = 0x08fd; break;
                case 0x2193: result = 0x08fe; break;
                // Special.
                case 0x25C6: result = 0x09e0; break;
                // This group produces 0x09e0–0x09f7, with gaps: no entry yields 0x09e6, 0x09e7,
                // 0x09ec or 0x09f1. The inputs 0x2409–0x240D do not map in order. 0x2409, 0x240C
                // and 0x240D give 0x09e2–0x09e4, 0x240A gives 0x09e5, and 0x240B gives 0x09e9.
                case 0x2592: result = 0x09e1; break;
                case 0x2409: result = 0x09e2; break;
                case 0x240C: result = 0x09e3; break;
                case 0x240D: result = 0x09e4; break;
                case 0x240A: result = 0x09e5; break;
                case 0x2424: result = 0x09e8; break;
                case 0x240B: result = 0x09e9; break;
                case 0x2518: result = 0x09ea; break;
                case 0x2510: result = 0x09eb; break;
                case 0x2514: result = 0x09ed; break;
                case 0x253C: result = 0x09ee; break;
                case 0x23BA: result = 0x09ef; break;
                case 0x23BB: result = 0x09f0; break;
                case 0x23BC: result = 0x09f2; break;
                case 0x23BD: result = 0x09f3; break;
                case 0x251C: result = 0x09f4; break;
                case 0x2524: result = 0x09f5; break;
                case 0x2534: result = 0x09f6; break;
                case 0x252C: result = 0x09f7; break;
                // Publishing.
                case 0x2003: result = 0x0aa1; break;
                // This group produces 0x0Axx results, mostly out of input order. There are two
                // consecutive runs: 0x2153–0x215A gives 0x0ab0–0x0ab7 (result = input − 0x16A3),
                // and 0x215B–0x215E gives 0x0ac3–0x0ac6.
                case 0x2002: result = 0x0aa2; break;
                case 0x2004: result = 0x0aa3; break;
                case 0x2005: result = 0x0aa4; break;
                case 0x2007: result = 0x0aa5; break;
                case 0x2008: result = 0x0aa6; break;
                case 0x2009: result = 0x0aa7; break;
                case 0x200A: result = 0x0aa8; break;
                case 0x2014: result = 0x0aa9; break;
                case 0x2013: result = 0x0aaa; break;
                case 0x2026: result = 0x0aae; break;
                case 0x2025: result = 0x0aaf; break;
                case 0x2153: result = 0x0ab0; break;
                case 0x2154: result = 0x0ab1; break;
                case 0x2155: result = 0x0ab2; break;
                case 0x2156: result = 0x0ab3; break;
                case 0x2157: result = 0x0ab4; break;
                case 0x2158: result = 0x0ab5; break;
                case 0x2159: result = 0x0ab6; break;
                case 0x215A: result = 0x0ab7; break;
                case 0x2105: result = 0x0ab8; break;
                case 0x2012: result = 0x0abb; break;
                case 0x2329: result = 0x0abc; break;
                case 0x232A: result = 0x0abe; break;
                // The second consecutive run. It starts at 0x0ac3 rather than at 0x0ab8, which
                // 0x2105 already produces.
                case 0x215B: result = 0x0ac3; break;
                case 0x215C: result = 0x0ac4; break;
                case 0x215D: result = 0x0ac5; break;
                case 0x215E: result = 0x0ac6; break;
                case 0x2122: result = 0x0ac9; break;
                case 0x2613: result = 0x0aca; break;
                case 0x25C1: result = 0x0acc; break;
                case 0x25B7: result = 0x0acd; break;
                case 0x25CB: result = 0x0ace; break;
                case 0x25AF: result = 0x0acf; break;
                // The four entries 0x2018, 0x2019, 0x201C and 0x201D give 0x0ad0–0x0ad3 in order,
                // although their inputs are not contiguous.
                case 0x2018: result = 0x0ad0; break;
                case 0x2019: result = 0x0ad1; break;
                case 0x201C: result = 0x0ad2; break;
                case 0x201D: result = 0x0ad3; break;
                case 0x211E: result = 0x0ad4; break;
                case 0x2032: result = 0x0ad6; break;
                case 0x2033: result = 0x0ad7; break;
                case 0x271D: result = 0x0ad9; break;
                case 0x25AC: result = 0x0adb; break;
                case 0x25C0: result = 0x0adc; break;
                case 0x25B6: result = 0x0add; break;
                case 0x25CF: result = 0x0ade; break;
                case 0x25AE: result = 0x0adf; break;
                case 0x25E6: result = 0x0ae0; break;
                case 0x25AB: result = 0x0ae1; break;
                case 0x25AD: result = 0x0ae2; break;
                case 0x25B3: result = 0x0ae3; break;
                case 0x25BD: result = 0x0ae4; break;
                case 0x2606: result = 0x0ae5; break;
                case 0x2022: result = 0x0ae6; break;
                case 0x25AA: result = 0x0ae7; break;
                case 0x25B2: result = 0x0ae8; break;
                case 0x25BC: result = 0x0ae9; break;
                case 0x261C: result = 0x0aea; break;
                case 0x261E: result = 0x0aeb; break;
                case 0x2663: result = 0x0aec; break;
                case 0x2666: result = 0x0aed; break;
                case 0x2665: result = 0x0aee; break;
                case 0x2720: result = 0x0af0; break;
                case 0x2020: result = 0x0af1; break;
                case 0x2021: result = 0x0af2; break;
                case 0x2713: result = 0x0af3; break;
                case 0x2717: result = 0x0af4; break;
                case 0x266F: result = 0x0af5; break;
                case 0x266D: result = 0x0af6; break;
                case 0x2642: result = 0x0af7; break;
                case 0x2640: result = 0x0af8; break;
                case 0x260E: result = 0x0af9; break;
                case 0x2315: result = 0x0afa; break;
                case 0x2117: result = 0x0afb; break;
                case 0x2038: result = 0x0afc; break;
                case 0x201A: result = 0x0afd; break;
                case 0x201E: result = 0x0afe; break;
                // APL.
                case 0x003C: result = 0x0ba3; break;
                // This group produces sparse 0x0Bxx results between 0x0ba3 and 0x0bfc, with no
                // consecutive results.
                case 0x003E: result = 0x0ba6; break;
                case 0x00AF: result = 0x0bc0; break;
                case 0x22A5: result = 0x0bc2; break;
                case 0x230A: result = 0x0bc4; break;
                case 0x005F: result = 0x0bc6; break;
                case 0x2218: result = 0x0bca; break;
                case 0x2395: result = 0x0bcc; break;
                case 0x22A4: result = 0x0bce; break;
                case 0x2308: result = 0x0bd3; break;
                case 0x22A2: result = 0x0bdc; break;
                case 0x22A3: result = 0x0bfc; break;
                // Hebrew.
                case 0x2017: result = 0x0cdf; break;
                // 0x2017 to 0x0cdf is the one entry outside the rule that follows. From 0x05D0 to
                // 0x05EA the result is input + 0x710: 0x05D0 gives 0x0ce0, 0x05DC gives 0x0cec and
                // 0x05EA gives 0x0cfa.
                case 0x05D0: result = 0x0ce0; break;
                case 0x05D1: result = 0x0ce1; break;
                case 0x05D2: result = 0x0ce2; break;
                case 0x05D3: result = 0x0ce3; break;
                case 0x05D4: result = 0x0ce4; break;
                case 0x05D5: result = 0x0ce5; break;
                case 0x05D6: result = 0x0ce6; break;
                case 0x05D7: result = 0x0ce7; break;
                case 0x05D8: result = 0x0ce8; break;
                case 0x05D9: result = 0x0ce9; break;
                case 0x05DA: result = 0x0cea; break;
                case 0x05DB: result = 0x0ceb; break;
                case 0x05DC: result = 0x0cec; break;
                case 0x05DD: result = 0x0ced; break;
                case 0x05DE: result = 0x0cee; break;
                case 0x05DF: result = 0x0cef; break;
                case 0x05E0: result = 0x0cf0; break;
                case 0x05E1: result = 0x0cf1; break;
                case 0x05E2: result = 0x0cf2; break;
                case 0x05E3: result = 0x0cf3; break;
                case 0x05E4: result = 0x0cf4; break;
                case 0x05E5: result = 0x0cf5; break;
                case 0x05E6: result = 0x0cf6; break;
                case 0x05E7: result = 0x0cf7; break;
                case 0x05E8: result = 0x0cf8; break;
                case 0x05E9: result = 0x0cf9; break;
                case 0x05EA: result = 0x0cfa; break;
                // Thai.
                case 0x0E01: result = 0x0da1; break;
                // Like the 0x05xx group, every entry here is input − 0x60. 0x0E01 gives 0x0da1 and
                // 0x0E30 gives 0x0dd0. Inputs 0x0E3B–0x0E3E and 0x0E4E–0x0E4F have no case and
                // fail.
                case 0x0E02: result = 0x0da2; break;
                case 0x0E03: result = 0x0da3; break;
                case 0x0E04: result = 0x0da4; break;
                case 0x0E05: result = 0x0da5; break;
                case 0x0E06: result = 0x0da6; break;
                case 0x0E07: result = 0x0da7; break;
                case 0x0E08: result = 0x0da8; break;
                case 0x0E09: result = 0x0da9; break;
                case 0x0E0A: result = 0x0daa; break;
                case 0x0E0B: result = 0x0dab; break;
                case 0x0E0C: result = 0x0dac; break;
                case 0x0E0D: result = 0x0dad; break;
                case 0x0E0E: result = 0x0dae; break;
                case 0x0E0F: result = 0x0daf; break;
                case 0x0E10: result = 0x0db0; break;
                case 0x0E11: result = 0x0db1; break;
                case 0x0E12: result = 0x0db2; break;
                case 0x0E13: result = 0x0db3; break;
                case 0x0E14: result = 0x0db4; break;
                case 0x0E15: result = 0x0db5; break;
                case 0x0E16: result = 0x0db6; break;
                case 0x0E17: result = 0x0db7; break;
                case 0x0E18: result = 0x0db8; break;
                case 0x0E19: result = 0x0db9; break;
                case 0x0E1A: result = 0x0dba; break;
                case 0x0E1B: result = 0x0dbb; break;
                case 0x0E1C: result = 0x0dbc; break;
                case 0x0E1D: result = 0x0dbd; break;
                case 0x0E1E: result = 0x0dbe; break;
                case 0x0E1F: result = 0x0dbf; break;
                case 0x0E20: result = 0x0dc0; break;
                case 0x0E21: result = 0x0dc1; break;
                case 0x0E22: result = 0x0dc2; break;
                case 0x0E23: result = 0x0dc3; break;
                case 0x0E24: result = 0x0dc4; break;
                case 0x0E25: result = 0x0dc5; break;
                case 0x0E26: result = 0x0dc6; break;
                case 0x0E27: result = 0x0dc7; break;
                case 0x0E28: result = 0x0dc8; break;
                case 0x0E29: result = 0x0dc9; break;
                case 0x0E2A: result = 0x0dca; break;
                case 0x0E2B: result = 0x0dcb; break;
                case 0x0E2C: result = 0x0dcc; break;
                case 0x0E2D: result = 0x0dcd; break;
                case 0x0E2E: result = 0x0dce; break;
                case 0x0E2F: result = 0x0dcf; break;
                case 0x0E30: result = 0x0dd0; break;
                case 0x0E31: result = 0x0dd1; break;
                case 0x0E32: result = 0x0dd2; break;
                case 0x0E33: result = 0x0dd3; break;
                case 0x0E34: result = 0x0dd4; break;
                case 0x0E35: result = 0x0dd5; break;
                case 0x0E36: result = 0x0dd6; break;
                case 0x0E37: result = 0x0dd7; break;
                case 0x0E38: result = 0x0dd8; break;
                case 0x0E39: result = 0x0dd9; break;
                case 0x0E3A: result = 0x0dda; break;
                // The run resumes after the gap. 0x0E3F − 0x60 = 0x0ddf, so the 0x60 offset is
                // unchanged across the missing inputs.
                case 0x0E3F: result = 0x0ddf; break;
                case 0x0E40: result = 0x0de0; break;
                case 0x0E41: result = 0x0de1; break;
                case 0x0E42: result = 0x0de2; break;
                case 0x0E43: result = 0x0de3; break;
                case 0x0E44: result = 0x0de4; break;
                case 0x0E45: result = 0x0de5; break;
                case 0x0E46: result = 0x0de6; break;
                case 0x0E47: result = 0x0de7; break;
                case 0x0E48: result = 0x0de8; break;
                case 0x0E49: result = 0x0de9; break;
                case 0x0E4A: result = 0x0dea; break;
                case 0x0E4B: result = 0x0deb; break;
                case 0x0E4C: result = 0x0dec; break;
                case 0x0E4D: result = 0x0ded; break;
                case 0x0E50: result = 0x0df0; break;
                case 0x0E51: result = 0x0df1; break;
                case 0x0E52: result = 0x0df2; break;
                case 0x0E53: result = 0x0df3; break;
                case 0x0E54: result = 0x0df4; break;
                case 0x0E55: result = 0x0df5; break;
                case 0x0E56: result = 0x0df6; break;
                case 0x0E57: result = 0x0df7; break;
                case 0x0E58: result = 0x0df8; break;
                case 0x0E59: result = 0x0df9; break;
                // Korean.
                case 0x3131: result = 0x0ea1; break;
                // This group produces 0x0ea1–0x0eff in three parts. The first part is
                // 0x3131–0x3163, where result = input − 0x2290: 0x3131 gives 0x0ea1 and 0x3163
                // gives 0x0ed3.
                case 0x3132: result = 0x0ea2; break;
                case 0x3133: result = 0x0ea3; break;
                case 0x3134: result = 0x0ea4; break;
                case 0x3135: result = 0x0ea5; break;
                case 0x3136: result = 0x0ea6; break;
                case 0x3137: result = 0x0ea7; break;
                case 0x3138: result = 0x0ea8; break;
                case 0x3139: result = 0x0ea9; break;
                case 0x313A: result = 0x0eaa; break;
                case 0x313B: result = 0x0eab; break;
                case 0x313C: result = 0x0eac; break;
                case 0x313D: result = 0x0ead; break;
                case 0x313E: result = 0x0eae; break;
                case 0x313F: result = 0x0eaf; break;
                case 0x3140: result = 0x0eb0; break;
                case 0x3141: result = 0x0eb1; break;
                case 0x3142: result = 0x0eb2; break;
                case 0x3143: result = 0x0eb3; break;
                case 0x3144: result = 0x0eb4; break;
                case 0x3145: result = 0x0eb5; break;
                case 0x3146: result = 0x0eb6; break;
                case 0x3147: result = 0x0eb7; break;
                case 0x3148: result = 0x0eb8; break;
                case 0x3149: result = 0x0eb9; break;
                case 0x314A: result = 0x0eba; break;
                case 0x314B: result = 0x0ebb; break;
                case 0x314C: result = 0x0ebc; break;
                case 0x314D: result = 0x0ebd; break;
                case 0x314E: result = 0x0ebe; break;
                case 0x314F: result = 0x0ebf; break;
                case 0x3150: result = 0x0ec0; break;
                case 0x3151: result = 0x0ec1; break;
                case 0x3152: result = 0x0ec2; break;
                case 0x3153: result = 0x0ec3; break;
                case 0x3154: result = 0x0ec4; break;
                case 0x3155: result = 0x0ec5; break;
                case 0x3156: result = 0x0ec6; break;
                case 0x3157: result = 0x0ec7; break;
                case 0x3158: result = 0x0ec8; break;
                case 0x3159: result = 0x0ec9; break;
                case 0x315A: result = 0x0eca; break;
                case 0x315B: result = 0x0ecb; break;
                case 0x315C: result = 0x0ecc; break;
                case 0x315D: result = 0x0ecd; break;
                case 0x315E: result = 0x0ece; break;
                case 0x315F: result = 0x0ecf; break;
                case 0x3160: result = 0x0ed0; break;
                case 0x3161: result = 0x0ed1; break;
                case 0x3162: result = 0x0ed2; break;
                case 0x3163: result = 0x0ed3; break;
                // The second part is 0x11A8–0x11C2, where result = input − 0x2D4. 0x11A8 gives
                // 0x0ed4 right after the first part ends, and 0x11B7 gives 0x0ee3.
                case 0x11A8: result = 0x0ed4; break;
                case 0x11A9: result = 0x0ed5; break;
                case 0x11AA: result = 0x0ed6; break;
                case 0x11AB: result = 0x0ed7; break;
                case 0x11AC: result = 0x0ed8; break;
                case 0x11AD: result = 0x0ed9; break;
                case 0x11AE: result = 0x0eda; break;
                case 0x11AF: result = 0x0edb; break;
                case 0x11B0: result = 0x0edc; break;
                case 0x11B1: result = 0x0edd; break;
                case 0x11B2: result = 0x0ede; break;
                case 0x11B3: result = 0x0edf; break;
                case 0x11B4: result = 0x0ee0; break;
                case 0x11B5: result = 0x0ee1; break;
                case 0x11B6: result = 0x0ee2; break;
                case 0x11B7: result = 0x0ee3; break;
                case 0x11B8: result = 0x0ee4; break;
                case 0x11B9: result = 0x0ee5; break;
                case 0x11BA: result = 0x0ee6; break;
                case 0x11BB: result = 0x0ee7; break;
                case 0x11BC: result = 0x0ee8; break;
                case 0x11BD: result = 0x0ee9; break;
                case 0x11BE: result = 0x0eea; break;
                case 0x11BF: result = 0x0eeb; break;
                case 0x11C0: result = 0x0eec; break;
                case 0x11C1: result = 0x0eed; break;
                case 0x11C2: result = 0x0eee; break;
                // The third part has scattered inputs from 0x316D to 0x11F9 that fill
                // 0x0eef–0x0efa in order, with no shared offset. The final entry, 0x20A9, gives
                // 0x0eff and leaves 0x0efb–0x0efe unproduced.
                case 0x316D: result = 0x0eef; break;
                case 0x3171: result = 0x0ef0; break;
                case 0x3178: result = 0x0ef1; break;
                case 0x317F: result = 0x0ef2; break;
                case 0x3181: result = 0x0ef3; break;
                case 0x3184: result = 0x0ef4; break;
                case 0x3186: result = 0x0ef5; break;
                case 0x318D: result = 0x0ef6; break;
                case 0x318E: result = 0x0ef7; break;
                case 0x11EB: result = 0x0ef8; break;
                case 0x11F0: result = 0x0ef9; break;
                case 0x11F9: result = 0x0efa; break;
                case 0x20A9: result = 0x0eff; break;
                // Latin 9.
                case 0x20AC: result = 0x13a4; break;
                // This group has only four entries, all with 0x13xx results. 0x20AC gives 0x13a4.
                // 0x0152 and 0x0153 give the consecutive 0x13bc and 0x13bd, and 0x0178 gives
                // 0x13be.
                case 0x0152: result = 0x13bc; break;
                case 0x0153: result = 0x13bd; break;
                case 0x0178: result = 0x13be; break;
                // Zero marks a miss. Every case above stores a nonzero value, so result is 0 here
                // only when no label matched.
                default: result = 0; break;
            }
            // The bool comes from the result rather than from a separate flag, which works only
            // because no case maps to 0. A new case must not store 0, or it would be reported as a
            // miss.
            return result != 0;
        }
    }
}
