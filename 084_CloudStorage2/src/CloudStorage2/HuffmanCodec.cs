using System;

namespace CloudStorage2 {
	/// <summary>
	/// Static table-driven Huffman codec for printable ASCII 32..126. enctree and dectree are
	/// parallel lists: entry i of enctree holds the bit pattern for the character at entry i of
	/// dectree.
	/// </summary>
	internal sealed class HuffmanCodec
	{
		private static ObjectList enctree;
		private static ObjectList dectree;
		private static HuffmanTree decodingTree;

		/// <summary>
		/// Runs Initialize once when the type loads. The huffinited check at the top turns any
		/// later explicit call into a no-op that returns true.
		/// </summary>
		static bool huffinited = Initialize();

		static internal bool Initialize() {
			// The flag is set before the tables are filled, so a re-entrant call during setup
			// returns true with partly built tables.
			if (huffinited) return true; huffinited = true;
			enctree = new ObjectList();
			dectree = new ObjectList();

			// Each byte in these arrays is one bit (0 or 1), not a packed byte. Order must match
			// dectree exactly, one entry per character from 32 to 126, 95 entries in all.
			enctree.Add(new byte[] {0,1,0,1,0,0} ); //:32:space code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,0,0,0} ); //:33:!  code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,0,0,1} ); //:34:"  code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,0,1,0} ); //:35:#  code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,0,0,1} ); //:36:$  code
			enctree.Add(new byte[] {0,1,0,1,0,1} ); //:37:%  code
			enctree.Add(new byte[] {1,1,1,1,1,0,0,0} ); //:38:&  code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,0,1,0} ); //:39:'  code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,0,1,0} ); //:40:(  code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,0,1,1} ); //:41:)  code
			enctree.Add(new byte[] {1,1,1,1,1,0,0,1} ); //:42:*  code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,0,1,1} ); //:43:+  code
			enctree.Add(new byte[] {1,1,1,1,1,0,1,0} ); //:44:,  code
			enctree.Add(new byte[] {0,1,0,1,1,0} ); //:45:-  code
			enctree.Add(new byte[] {0,1,0,1,1,1} ); //:46:.  code
			enctree.Add(new byte[] {0,1,1,0,0,0} ); //:47:/  code
			enctree.Add(new byte[] {0,0,0,0,0} ); //:48:0  code
			enctree.Add(new byte[] {0,0,0,0,1} ); //:49:1  code
			enctree.Add(new byte[] {0,0,0,1,0} ); //:50:2  code
			enctree.Add(new byte[] {0,1,1,0,0,1} ); //:51:3  code
			enctree.Add(new byte[] {0,1,1,0,1,0} ); //:52:4  code
			enctree.Add(new byte[] {0,1,1,0,1,1} ); //:53:5  code
			enctree.Add(new byte[] {0,1,1,1,0,0} ); //:54:6  code
			enctree.Add(new byte[] {0,1,1,1,0,1} ); //:55:7  code
			enctree.Add(new byte[] {0,1,1,1,1,0} ); //:56:8  code
			enctree.Add(new byte[] {0,1,1,1,1,1} ); //:57:9  code
			enctree.Add(new byte[] {1,0,1,1,1,0,0} ); //:58:: code
			enctree.Add(new byte[] {1,1,1,1,1,0,1,1} ); //:59:; code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,1,1,1,0,0} ); //:60:< code
			enctree.Add(new byte[] {1,0,0,0,0,0} ); //:61:= code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,0,1,1} ); //:62:> code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,0,0} ); //:63:? code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,0,1,0} ); //:64:@ code
			enctree.Add(new byte[] {1,0,0,0,0,1} ); //:65:A code
			enctree.Add(new byte[] {1,0,1,1,1,0,1} ); //:66:B code
			enctree.Add(new byte[] {1,0,1,1,1,1,0} ); //:67:C code
			enctree.Add(new byte[] {1,0,1,1,1,1,1} ); //:68:D code
			enctree.Add(new byte[] {1,1,0,0,0,0,0} ); //:69:E code
			enctree.Add(new byte[] {1,1,0,0,0,0,1} ); //:70:F code
			enctree.Add(new byte[] {1,1,0,0,0,1,0} ); //:71:G code
			enctree.Add(new byte[] {1,1,0,0,0,1,1} ); //:72:H code
			enctree.Add(new byte[] {1,1,0,0,1,0,0} ); //:73:I code
			enctree.Add(new byte[] {1,1,0,0,1,0,1} ); //:74:J code
			enctree.Add(new byte[] {1,1,0,0,1,1,0} ); //:75:K code
			enctree.Add(new byte[] {1,1,0,0,1,1,1} ); //:76:L code
			enctree.Add(new byte[] {1,1,0,1,0,0,0} ); //:77:M code
			enctree.Add(new byte[] {1,1,0,1,0,0,1} ); //:78:N code
			enctree.Add(new byte[] {1,1,0,1,0,1,0} ); //:79:O code
			enctree.Add(new byte[] {1,1,0,1,0,1,1} ); //:80:P code
			enctree.Add(new byte[] {1,1,0,1,1,0,0} ); //:81:Q code
			enctree.Add(new byte[] {1,1,0,1,1,0,1} ); //:82:R code
			enctree.Add(new byte[] {1,1,0,1,1,1,0} ); //:83:S code
			enctree.Add(new byte[] {1,1,0,1,1,1,1} ); //:84:T code
			enctree.Add(new byte[] {1,1,1,0,0,0,0} ); //:85:U code
			enctree.Add(new byte[] {1,1,1,0,0,0,1} ); //:86:V code
			enctree.Add(new byte[] {1,1,1,0,0,1,0} ); //:87:W code
			enctree.Add(new byte[] {1,1,1,1,1,1,0,0} ); //:88:X code
			enctree.Add(new byte[] {1,1,1,0,0,1,1} ); //:89:Y code
			enctree.Add(new byte[] {1,1,1,1,1,1,0,1} ); //:90:Z code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,0,1,1} ); //:91:[ code
			// The longest code, 19 bits. Encode and Decode do not assume any maximum length.
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,0,0,0,0} ); //:92:\ code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,1,0,0} ); //:93:] code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,1,1,0,0} ); //:94:^ code
			enctree.Add(new byte[] {1,0,0,0,1,0} ); //:95:_ code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,1,1,1,0,1} ); //:96:` code
			enctree.Add(new byte[] {0,0,0,1,1} ); //:97:a code
			enctree.Add(new byte[] {1,0,0,0,1,1} ); //:98:b code
			enctree.Add(new byte[] {0,0,1,0,0} ); //:99:c code
			enctree.Add(new byte[] {1,0,0,1,0,0} ); //:100:d code
			enctree.Add(new byte[] {0,0,1,0,1} ); //:101:e code
			enctree.Add(new byte[] {1,0,0,1,0,1} ); //:102:f code
			enctree.Add(new byte[] {1,0,0,1,1,0} ); //:103:g code
			enctree.Add(new byte[] {1,0,0,1,1,1} ); //:104:h code
			enctree.Add(new byte[] {0,0,1,1,0} ); //:105:i code
			enctree.Add(new byte[] {1,1,1,0,1,0,0} ); //:106:j code
			enctree.Add(new byte[] {1,1,1,0,1,0,1} ); //:107:k code
			enctree.Add(new byte[] {1,0,1,0,0,0} ); //:108:l code
			enctree.Add(new byte[] {1,0,1,0,0,1} ); //:109:m code
			enctree.Add(new byte[] {1,0,1,0,1,0} ); //:110:n code
			enctree.Add(new byte[] {0,0,1,1,1} ); //:111:o code
			enctree.Add(new byte[] {1,0,1,0,1,1} ); //:112:p code
			enctree.Add(new byte[] {1,1,1,0,1,1,0} ); //:113:q code
			enctree.Add(new byte[] {1,0,1,1,0,0} ); //:114:r code
			enctree.Add(new byte[] {0,1,0,0,0} ); //:115:s code
			enctree.Add(new byte[] {0,1,0,0,1} ); //:116:t code
			enctree.Add(new byte[] {1,0,1,1,0,1} ); //:117:u code
			enctree.Add(new byte[] {1,1,1,0,1,1,1} ); //:118:v code
			enctree.Add(new byte[] {1,1,1,1,0,0,0} ); //:119:w code
			enctree.Add(new byte[] {1,1,1,1,0,0,1} ); //:120:x code
			enctree.Add(new byte[] {1,1,1,1,0,1,0} ); //:121:y code
			enctree.Add(new byte[] {1,1,1,1,0,1,1} ); //:122:z code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,1,1,1,1,0} ); //:123:{ code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,0,0} ); //:124:| code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,1,1,0,1} ); //:125:} code
			enctree.Add(new byte[] {1,1,1,1,1,1,1,1,1,1,1,0,1} ); //:126:~ code 


			// Indices here must line up with enctree; inserting or removing a character in one
			// list without the other shifts every later code.
			dectree.Add((char) 32); // ' ' 
			dectree.Add((char) 33); // '!' 
			dectree.Add((char) 34); // '"' 
			dectree.Add((char) 35); // '#' 
			dectree.Add((char) 36); // '$' 
			dectree.Add((char) 37); // '%' 
			dectree.Add((char) 38); // '&' 
			dectree.Add((char) 39); // ''' 
			dectree.Add((char) 40); // '(' 
			dectree.Add((char) 41); // ')' 
			dectree.Add((char) 42); // '*' 
			dectree.Add((char) 43); // '+' 
			dectree.Add((char) 44); // ',' 
			dectree.Add((char) 45); // '-' 
			dectree.Add((char) 46); // '.' 
			dectree.Add((char) 47); // '/' 
			dectree.Add((char) 48); // '0' 
			dectree.Add((char) 49); // '1' 
			dectree.Add((char) 50); // '2' 
			dectree.Add((char) 51); // '3' 
			dectree.Add((char) 52); // '4' 
			dectree.Add((char) 53); // '5' 
			dectree.Add((char) 54); // '6' 
			dectree.Add((char) 55); // '7' 
			dectree.Add((char) 56); // '8' 
			dectree.Add((char) 57); // '9' 
			dectree.Add((char) 58); // ':' 
			dectree.Add((char) 59); // ';' 
			dectree.Add((char) 60); // '<' 
			dectree.Add((char) 61); // '=' 
			dectree.Add((char) 62); // '>' 
			dectree.Add((char) 63); // '?' 
			dectree.Add((char) 64); // '@' 
			dectree.Add((char) 65); // 'A' 
			dectree.Add((char) 66); // 'B' 
			dectree.Add((char) 67); // 'C' 
			dectree.Add((char) 68); // 'D' 
			dectree.Add((char) 69); // 'E' 
			dectree.Add((char) 70); // 'F' 
			dectree.Add((char) 71); // 'G' 
			dectree.Add((char) 72); // 'H' 
			dectree.Add((char) 73); // 'I' 
			dectree.Add((char) 74); // 'J' 
			dectree.Add((char) 75); // 'K' 
			dectree.Add((char) 76); // 'L' 
			dectree.Add((char) 77); // 'M' 
			dectree.Add((char) 78); // 'N' 
			dectree.Add((char) 79); // 'O' 
			dectree.Add((char) 80); // 'P' 
			dectree.Add((char) 81); // 'Q' 
			dectree.Add((char) 82); // 'R' 
			dectree.Add((char) 83); // 'S' 
			dectree.Add((char) 84); // 'T' 
			dectree.Add((char) 85); // 'U' 
			dectree.Add((char) 86); // 'V' 
			dectree.Add((char) 87); // 'W' 
			dectree.Add((char) 88); // 'X' 
			dectree.Add((char) 89); // 'Y' 
			dectree.Add((char) 90); // 'Z' 
			dectree.Add((char) 91); // '[' 
			dectree.Add((char) 92); // '\' 
			dectree.Add((char) 93); // ']' 
			dectree.Add((char) 94); // '^' 
			dectree.Add((char) 95); // '_' 
			dectree.Add((char) 96); // '`' 
			dectree.Add((char) 97); // 'a' 
			dectree.Add((char) 98); // 'b' 
			dectree.Add((char) 99); // 'c' 
			dectree.Add((char) 100); // 'd' 
			dectree.Add((char) 101); // 'e' 
			dectree.Add((char) 102); // 'f' 
			dectree.Add((char) 103); // 'g' 
			dectree.Add((char) 104); // 'h' 
			dectree.Add((char) 105); // 'i' 
			dectree.Add((char) 106); // 'j' 
			dectree.Add((char) 107); // 'k' 
			dectree.Add((char) 108); // 'l' 
			dectree.Add((char) 109); // 'm' 
			dectree.Add((char) 110); // 'n' 
			dectree.Add((char) 111); // 'o' 
			dectree.Add((char) 112); // 'p' 
			dectree.Add((char) 113); // 'q' 
			dectree.Add((char) 114); // 'r' 
			dectree.Add((char) 115); // 's' 
			dectree.Add((char) 116); // 't' 
			dectree.Add((char) 117); // 'u' 
			dectree.Add((char) 118); // 'v' 
			dectree.Add((char) 119); // 'w' 
			dectree.Add((char) 120); // 'x' 
			dectree.Add((char) 121); // 'y' 
			dectree.Add((char) 122); // 'z' 
			dectree.Add((char) 123); // '{' 
			dectree.Add((char) 124); // '|' 
			dectree.Add((char) 125); // '}' 
			dectree.Add((char) 126); // '~' 


			// Built last, after both tables are filled.
			decodingTree = new HuffmanTree();

			return huffinited;
		}


		static public int CodeCount() {
			return enctree.Count;
		}

		static public byte[] GetCode(int i) {
			return (byte[]) enctree[i];
		}

		static public char GetSymbol(int i) {
			return (char) dectree[i];
		}

		/// <summary>
		/// Packs the code bits MSB-first into bytes. Characters outside 32..126, including tab and
		/// newline, are silently dropped, so an empty or fully unmappable string yields no data
		/// bytes.
		/// </summary>
		static public byte[] Encode(string code) {
			BitWriter encstream= new BitWriter();
			int curbitcount=0;
			byte curByte=(byte) 0;

			for(int i=0;i<code.Length;i++) {
				int j=dectree.IndexOf(code[i]);

				if (j<0) continue; //character not defined


				byte[] bits=(byte[]) enctree[j]; //find binary representation for given character

				for(int b=0;b<bits.Length;b++) {
					if (bits[b]==1) { //set that bit
						// The first bit of a character lands in bit 7 of the byte. For example "0"
						// (00000) followed by "a" (00011) fills 0000000011 and writes byte 0x00,
						// leaving bits 11 pending.
						curByte |= (byte)(1 << (7-curbitcount));
					}
					curbitcount++;

					if (curbitcount==8) { //write complete byte
						encstream.AddByte(curByte);
						curByte=(byte)0;
						curbitcount=0;
					}
				}

			}

			// Padding with 1s rather than 0s: in this table the all-ones prefix up to 7 bits is
			// not a complete code, so a short 1-run tail decodes to nothing. Zero padding could
			// decode as extra "0" characters, since 00000 is a full code.
			if (curbitcount!=0) { //we have bits that haven't been written yet, fill them up with 1s. 
				for(int i=curbitcount;i<8;i++) {
						curByte |= (byte)(1 << (7-i));
				}
				encstream.AddByte(curByte);
			}
				
			return encstream.GetBytes();
		}
			

		/// <summary>
		/// Walks the input bit by bit MSB-first, growing the current prefix until decodingTree reports a
		/// complete symbol, then starts a fresh prefix. Trailing bits that never complete a code,
		/// such as the 1s padding, are discarded.
		/// </summary>
		static public string Decode(byte[] b) {
			TextBuilder decreader=new TextBuilder();
			BitWriter curbits=new BitWriter();

			for (int x=0; x<b.Length; x++) {
				for (int cbit=0; cbit<8 ; cbit++) {
					if ((b[x] & (1 << (7-cbit))) >0) {
						curbits.WriteByte(1);
					}
					else {
						curbits.WriteByte(0);
					}

					// The whole accumulated prefix is passed on every bit, so decoding cost grows
					// with code length per bit.
					bool iscomplete=decodingTree.Decode(curbits.GetBytes(), decreader);

					if(iscomplete) {
						curbits=new BitWriter();
					}
				}
			}

			return decreader.AsString();
		}
	}
}
