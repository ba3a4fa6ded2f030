/*
 * Encodes and decodes ASN.1 DER/BER data, with a reader that walks a byte array and a writer that
 * builds one in a growing buffer. Both keep a linked stack of AsnElement2 records for the open
 * SEQUENCE, SET or other constructed elements, and add every byte read or written to the Consumed
 * count of every open element. The reader uses these counts to tell when a definite-length element
 * has no more children. The writer uses them to learn a finished element's content length and
 * insert the length bytes after its tag. Begin and End calls must be paired in nesting order on
 * both sides.
 */
using System;
using System.Text;
namespace CloudStorage2 {
sealed class AsnReader {
byte[] data=CryptoBase.EmptyBytes;
int position=0;
int end=0;
AsnElement2 current=null;
BitWriter rawBuffer=null;
public AsnReader(byte[] buffer){
// A null buffer is replaced by the shared empty array, so every later read fails through
// EnsureAvailable instead of dereferencing null.
if(buffer==null)buffer=CryptoBase.EmptyBytes;data=buffer;position=0;end=buffer.Length;}
public AsnReader(byte[] buffer,int offset){
this.data=buffer;this.position=offset;this.end=buffer.Length;}
void EnsureAvailable(int count){if(Remaining()<count)throw new CryptoException(447,"CAsnParser: no more ASN.1 data to read.");}
int Remaining(){return end-position;}
int PeekByte(){byte[] bytes=Peek(1);return bytes[0]&255;}
byte[] Peek(int count){return Peek(0,count);}
/// <summary>
/// Peeking copies bytes without moving position or touching Consumed counts, so element bookkeeping
/// only changes on real reads.
/// </summary>
byte[] Peek(int offset,int count){EnsureAvailable(offset+count);return ByteArrayHelper.CopyBytes(data,position+offset,count);}
/// <summary>
/// Unlike Peek, returns fewer bytes near the end of data instead of throwing, and returns an empty
/// array past it; MeasureElement relies on this when scanning for an end-of-contents pair.
/// </summary>
byte[] PeekUpTo(int offset,int count){if(offset>=Remaining())return CryptoBase.EmptyBytes;
if(offset+count>Remaining())count=Remaining()-offset;return Peek(offset,count);}
/// <summary>
/// Computes the sizes of the element starting offset bytes after position, writing results into
/// one-slot arrays. Short form: length byte 0x05 gives header 2, content 5. Long form: 0x82 0x01
/// 0x2C gives header 4, content 300. Indefinite form (0x80) has header 2 and a two-byte 00 00
/// trailer.
/// </summary>
void MeasureElement(int offset,int[] headerSize,int[] contentSize,int[] trailerSize){
byte[] header=Peek(offset,2);int lengthValue=header[1]&255;
if(lengthValue<128){
headerSize[0]=2;trailerSize[0]=0;contentSize[0]=lengthValue;
}else{
int lengthCount=lengthValue&127;
if(lengthCount==0){
headerSize[0]=2;trailerSize[0]=2;
// Bit 0x20 marks a constructed element, whose content is measured child by child (recursively)
// until a child position starts with 00 00.
if((header[0]&32)==32){
int childOffset=offset+2;
byte[] next=Peek(childOffset,2);
int[] childHeader=new int[1];int[] childContent=new int[1];int[] childTrailer=new int[1];
while(!(next[0]==0&&next[1]==0)){
childHeader[0]=0;childContent[0]=0;childTrailer[0]=0;
MeasureElement(childOffset,childHeader,childContent,childTrailer);int childSize=childHeader[0]+childContent[0]+childTrailer[0];contentSize[0]+=childSize;childOffset+=childSize;next=Peek(childOffset,2);}
}else{
// A primitive indefinite element has no children, so its content is scanned for the first 00 00
// pair in 128-byte chunks.
int scanOffset=offset+2;byte[] chunk=PeekUpTo(scanOffset,128);
bool found=false;
while(!found){
if(chunk.Length<2)throw new CryptoException(446,"CAsnParser: Can not find the 0x00, 0x00.");
for(int index=0;index<chunk.Length-1;index++){
if(chunk[index]==0&&chunk[index+1]==0){
contentSize[0]+=index;found=true;break;}
}
if(!found){
// Advancing by one less than the chunk length keeps the last byte for the next chunk, so a pair
// split across the boundary is still found. A chunk of 128 with no pair adds 127 to the content
// size.
contentSize[0]+=chunk.Length-1;scanOffset+=chunk.Length-1;chunk=PeekUpTo(scanOffset,128);}
}
}
}else{
if(lengthCount>4)throw new CryptoException(446,"CAsnParser: Element is too long.");
// Up to four length bytes are read as one big-endian integer.
header=Peek(offset,2+lengthCount);lengthValue=ByteArrayHelper.ReadBigEndianInt(header,2,lengthCount);
headerSize[0]=2+lengthCount;trailerSize[0]=0;contentSize[0]=lengthValue;}
}
}
/// <summary>
/// Total size of the element at position, including header and any end-of-contents trailer;
/// ReadRawElement consumes exactly this many bytes.
/// </summary>
int GetElementSize(){
int[] headerSize=new int[1];int[] contentSize=new int[1];int[] trailerSize=new int[1];
MeasureElement(0,headerSize,contentSize,trailerSize);return headerSize[0]+contentSize[0]+trailerSize[0];}
void Skip(int count){ReadBytes(count);}
int ReadByte(){byte[] bytes=ReadBytes(1);return bytes[0]&255;}
byte[] ReadBytes(int count){EnsureAvailable(count);
// Every consumed byte counts toward all open elements, and is captured when raw recording is
// active.
byte[] bytes=ByteArrayHelper.CopyBytes(data,position,count);position+=count;AddConsumed(count);
if(rawBuffer!=null)rawBuffer.Add(bytes);
return bytes;}
/// <summary>
/// Returns the bytes up to the first 00 00 pair and consumes that pair too, so position ends just
/// after the end-of-contents marker.
/// </summary>
byte[] ReadUntilEndOfContents(){
for(int index=position;index<end-1;index++){
if(data[index]==0&&data[index+1]==0){
byte[] content=ReadBytes(index-position);Skip(2);return content;}
}
throw new CryptoException(446,"CAsnParser: Can not find the 0x00, 0x00.");}
void AddConsumed(int count){
for(AsnElement2 element=current;element!=null;element=element.Previous){
element.Consumed+=count;}
}
/// <summary>
/// Pushes a new innermost element; its Consumed starts at zero because the tag and length bytes
/// were already counted to its parents.
/// </summary>
AsnElement2 PushElement(){
AsnElement2 element=new AsnElement2();
if(current==null){
current=element;
}else{
current.Next=element;element.Previous=current;current=element;}
return element;
}
AsnElement2 PopElement(){
if(current==null)throw new CryptoException(446,"CAsnParser: no more element to pop.");
AsnElement2 element=current;current=current.Previous;
if(current!=null){
current.Next=null;}
return element;
}
int[] rawDataMarks=null;
public int Position(){
return position;}
/// <summary>
/// Recording can nest. The first call starts a buffer with mark 0; each later call appends a mark
/// at the buffer's current length, so EndRawData returns only the bytes read since the matching
/// Begin.
/// </summary>
public void BeginRawData(){
if(rawBuffer==null){
rawBuffer=new BitWriter();
rawDataMarks=new int[1];
}else{
int[] marks=new int[rawDataMarks.Length+1];
for(int index=0;index<rawDataMarks.Length;index++)marks[index]=rawDataMarks[index];
marks[rawDataMarks.Length]=rawBuffer.GetLength();
rawDataMarks=marks;}
}
public byte[] EndRawData(){
if(rawBuffer==null)throw new CryptoException(446,"CAsnParser: beginRawData() is missing.");
int mark=rawDataMarks[rawDataMarks.Length-1];
byte[] raw=rawBuffer.BytesFrom(mark);
int[] marks=new int[rawDataMarks.Length-1];
for(int index=0;index<rawDataMarks.Length-1;index++)marks[index]=rawDataMarks[index];
// Recording stops once the outermost Begin has been closed.
rawDataMarks=marks;if(rawDataMarks.Length==0){
rawDataMarks=null;rawBuffer=null;}
return raw;}
/// <summary>
/// Only peeks, so callers such as ReadTimeString can dispatch on the tag and then let
/// ReadValueBytes consume it.
/// </summary>
public int ReadTag(){
return PeekByte();}
public int ReadFirstByte(){
return ReadByte();}
/// <summary>
/// Returns -1 for the indefinite form 0x80. A long form of up to eight bytes is built big-endian; a
/// result that overflows into the sign bit is rejected.
/// </summary>
public long ReadLength(){
long value=0;int count=ReadByte();
if((count&128)>0){
count&=127;
if(count==0)return -1;
if(count>8){
throw new CryptoException(446,"CAsnParser: Invalid encoding for the element length.");}
value=0;
byte[] bytes=ReadBytes(count);
for(int index=0;index<count;index++){
value=(value<<8)|(bytes[index]&255);}
}else{
value=count;}
if(value<0){
throw new CryptoException(446,"CAsnParser: Invalid encoding for the element length.");}
return value;
}
public bool AtEndOfContent(){
return Remaining()>=2&&data[position]==0&&data[position+1]==0;}
public void ExpectTag(int tag){
if(!(PeekByte()==tag)){
throw new CryptoException(446,"CAsnParser: expect '"+tag.ToString()+"' but get '"+PeekByte().ToString()+"'");}
// The tag and length bytes are consumed before the push, so they count toward the parent, not the
// new element.
ReadByte();long elementLength=ReadLength();AsnElement2 element=PushElement();element.Tag=tag;element.Length=elementLength;
}
/// <summary>
/// Popping an indefinite element also consumes its 00 00 trailer, which is then counted to the
/// parent.
/// </summary>
public void EndElement(){
AsnElement2 element=PopElement();
if(element.IsIndefinite()){
ReadBytes(2);}
}
public void BeginSequence(){ExpectTag(48);}
public void EndSequence(){
if(current!=null&&!(current.Tag==48))throw new CryptoException(446,"CAsnParser: expect Sequence tag to end");
EndElement();}
public void BeginSet(){ExpectTag(49);}
public void EndSet(){
if(current!=null&&!(current.Tag==49))throw new CryptoException(446,"CAsnParser: expect Set tag to end");
EndElement();}
/// <summary>
/// A definite element has more children while fewer than Length content bytes have been consumed.
/// An indefinite one has more until the next two bytes are 00 00.
/// </summary>
public bool HasMoreChildren(){
if(current==null)throw new CryptoException(446,"CAsnParser: hasMoreChild() must been invoked after beginElement().");
if(current.IsIndefinite()){
byte[] next=Peek(2);
return !(next[0]==0&&next[1]==0);
}else{
return current.Consumed<current.Length;}
}
public byte[] ReadRawElement(){int size=GetElementSize();return ReadBytes(size);}
/// <summary>
/// Reads one primitive element's tag, length and content and returns the content. The indefinite
/// form is accepted only when the tag's constructed bit is clear.
/// </summary>
public byte[] ReadValueBytes(){
int tag=ReadByte();long valueLength=ReadLength();
if(valueLength==-1){
if((tag&32)!=0)throw new CryptoException(446,"CAsnParser: Indefinite element contains children.");
return ReadUntilEndOfContents();}
if(valueLength<=int.MaxValue)return ReadBytes((int)valueLength);
throw new CryptoException(446,"CAsnParser: Element is too long (>0x7FFFFFFF).");}
public int ReadInteger(){
return ReadIntegerValue();}
/// <summary>
/// The first content byte holds the unused-bit count (0 to 7) and is dropped from the result.
/// </summary>
public byte[] ReadBitString(){
byte[] value=ReadValueBytes();
if(value.Length==0||value[0]>7)throw new CryptoException(446,"CAsnParser: invalid bitString.");
if(value.Length==1)return CryptoBase.EmptyBytes;
byte[] bits=new byte[value.Length-1];ArrayHelper.ArrayCopy(value,1,bits,0,bits.Length);
return bits;}
public int ReadIntegerValue(){
byte[] value=ReadValueBytes();
if(value.Length>4)throw new CryptoException(446,"CAsnParser: Int32 value is too long (> 4 bytes).");
// Content shorter than four bytes with its top bit set is negative, so it is sign-extended with
// 0xFF. For example, FF 7F becomes FF FF FF 7F, which is -129.
if(value.Length<4&&!(value[0]<128)){
byte[] extended=new byte[4];
for(int index=0;index<4-value.Length;index++){extended[index]=255;}
int target=4-value.Length;
for(int source=0;target<extended.Length;target++,source++){extended[target]=value[source];}
value=extended;}
return ByteArrayHelper.ReadInt32(value);}
/// <summary>
/// Accepts only the exact three-byte forms 01 01 00 and 01 01 FF.
/// </summary>
public bool ReadBoolean(){
byte[] bytes=Peek(3);
if(!(bytes[0]==1))throw new CryptoException(446,"CAsnParser: Expect bool.");
if(!(bytes[1]==1))throw new CryptoException(446,"CAsnParser: Invalid length for bool.");
if(!(bytes[2]==0||(bytes[2]&255)==255))throw new CryptoException(446,"CAsnParser: Invalid value for bool.");
Skip(3);return (bytes[2]&255)==255;}
public void ReadNull(){
byte[] bytes=Peek(2);
if(!(bytes[0]==5))throw new CryptoException(446,"CAsnParser: Expect NULL.");
if(!(bytes[1]==0))throw new CryptoException(446,"CAsnParser: Invalid length for NULL.");
Skip(2);}
/// <summary>
/// Subidentifiers are base-128 with the high bit marking continuation. Each is collected from index
/// 1; the first is then split into two arcs by 40, so content 2A 86 48 gives 42 and 840, printed as
/// "1.2.840".
/// </summary>
public string ReadOid(){
byte[] value=ReadValueBytes();
if(value.Length==0)throw new CryptoException(446,"CAsnParser: Invalid length for OID.");
StringBuilder builder=new StringBuilder();
int[] parts=new int[255];int count=1;
int part=0,octet,index=0,total=value.Length;
while(index<total){
part=0;
while(index<total){
octet=value[index]&255;part=(part<<7)+(octet&127);
// Rejects any subidentifier reaching 2^25, before further 7-bit shifts could overflow the int.
if((part&0xfe000000L)!=0){
throw new CryptoException(446,"CAsnParser: failed to parse ParseOID");
}
index++;if((octet&128)==0)break;
}
parts[count]=part;count++;
if(count==parts.Length){
throw new CryptoException(446,"CAsnParser: failed to parse ParseOID (too many OID parts)");
}
}
parts[0]=parts[1]/40;parts[1]=parts[1]%40;
for(int i=0;i<count;i++){
if(i>0){
builder.Append(".");
}
builder.Append(parts[i].ToString());
}
return builder.ToString();}
public byte[] ReadOctetString(){
return ReadValueBytes();}
public string ReadPrintableString(){
return ReadAsciiString();}
public string ReadIA5String(){
return ReadAsciiString();}
public string ReadAsciiString(){
byte[] value=ReadValueBytes();
return ByteArrayHelper.Latin1Text(value);}
public byte[] ReadContentBytes(){
return ReadValueBytes();}
public string ReadUtf8String(){
byte[] value=ReadValueBytes();
return ByteArrayHelper.Utf8Text(value);}
public string ReadBmpString(){
byte[] value=ReadValueBytes();
if(value.Length%2!=0)throw new CryptoException(446,"CAsnParser: Invalid length for BMPString.");
StringBuilder builder=new StringBuilder();
// Each character is a big-endian two-byte code unit, which is why an odd length is rejected.
for(int index=0;index<value.Length;index+=2){
char character=(char)(((value[index]&255)<<8)|(value[index+1]&255));
builder.Append(character);}
return builder.ToString();}
public string ReadTimeString(){
int tag=ReadTag();
if(tag==23){
return ReadUtcTimeString();
}else if(tag==24){
return ReadGeneralizedTimeString();
}else{
throw new CryptoException(446,"CAsnParser: Invalid tag for Time.");}
}
/// <summary>
/// Tag 23 is UTCTime and 24 is GeneralizedTime; the flag passed to DateValue.Parse tells which form
/// the text is in.
/// </summary>
public DateValue ReadTime(){
int tag=ReadTag();
if(tag==23){
return DateValue.Parse(ReadUtcTimeString(),true);
}else if(tag==24){
return DateValue.Parse(ReadGeneralizedTimeString(),false);
}else{
throw new CryptoException(446,"CAsnParser: Invalid tag for Time.");}
}
public string ReadUtcTimeString(){
byte[] value=ReadValueBytes();
return ByteArrayHelper.Latin1Text(value);}
public string ReadGeneralizedTimeString(){
byte[] value=ReadValueBytes();
return ByteArrayHelper.Latin1Text(value);}
}
sealed class AsnWriter
{
public AsnWriter(){}
BitWriter buffer=new BitWriter();
/// <summary>
/// The tag is written before the push, so it counts toward the parent. StartOffset is the buffer
/// length just after the tag, where EndBuilderElement inserts the length bytes.
/// </summary>
public void BeginElement(int tag){
WriteTagByte(tag);
AsnElement2 element=PushElement();element.Tag=tag;element.StartOffset=buffer.GetLength();
}
/// <summary>
/// Once popped, the element's Consumed holds exactly its content size, and the inserted length
/// bytes are counted to the enclosing elements. The 00 00 branch is taken only for a Length of -1.
/// </summary>
public void EndBuilderElement(){
AsnElement2 element=PopElement();
if(element.Length==-1){
Append(new byte[]{0,0});
}else{
InsertAt(EncodeLength(element.Consumed),element.StartOffset);}
}
public void BeginSequence(){BeginElement(48);}
public void EndSequence(){
if(current!=null&&!(current.Tag==48))throw new CryptoException(445,"CAsnBuilder: expect Sequence tag to end");
EndBuilderElement();}
public void BeginSet(){BeginElement(49);}
public void EndSet(){
if(current!=null&&!(current.Tag==49))throw new CryptoException(445,"CAsnBuilder: expect Set tag to end");
EndBuilderElement();}
public void WriteElement(int tag,byte[] content){
WriteTagByte(tag);
Append(EncodeLength(content.Length));
Append(content);}
public void WriteRaw(byte[] bytes){
Append(bytes);}
public void WriteIntegerBytes(byte[] value){
WriteElement(2,value);}
public void WriteInteger(int value){
WriteElement(2,EncodeInteger(value));}
/// <summary>
/// DER booleans use 0xFF for true.
/// </summary>
public void WriteBoolean(bool value){
if(value){
Append(new byte[]{1,1,255});
}else{
Append(new byte[]{1,1,0});}
}
public void WriteNull(){
Append(new byte[]{5,0});}
public void WriteBitString(byte[] bits){
WriteBitStringWithTag(3,bits);}
public void WriteBitStringWithTag(int tag,byte[] bits){
// The leading zero byte is the unused-bits count, so bits are always written as whole bytes.
byte[] content=new byte[bits.Length+1];content[0]=0;
ArrayHelper.ArrayCopy(bits,0,content,1,bits.Length);
WriteElement(tag,content);}
public void WriteOctetString(byte[] value){
WriteElement(4,value);}
public void WriteOctetText(string text){
WriteElement(4,ByteArrayHelper.Latin1Bytes(text));}
public void WriteUtf8String(string text){
WriteElement(12,ByteArrayHelper.ToUtf8Bytes(text));}
public void WriteIA5String(string text){
WriteElement(22,ByteArrayHelper.Latin1Bytes(text));}
public void WriteT61String(string text){
WriteElement(20,ByteArrayHelper.Latin1Bytes(text));}
public void WriteBmpString(string text){
byte[] bytes=new byte[text.Length*2];
for(int index=0;index<text.Length;index++){
int code=(int)text[index];
bytes[index*2]=(byte)((code>>8)&255);
bytes[index*2+1]=(byte)(code&255);}
WriteElement(30,bytes);}
public void WritePrintableString(string text){
if(!IsPrintable(text))throw new CryptoException(445,"CAsnBuilder: invalid printable string '"+text+"'");
WriteElement(19,ByteArrayHelper.Latin1Bytes(text));}
public void WriteTime(string time){
// A 13-character string is taken as UTCTime (YYMMDDhhmmssZ); any other length is written as
// GeneralizedTime.
if(time.Length==13){
WriteUtcTime(time);
}else{
WriteGeneralizedTime(time);}
}
public void WriteUtcTime(string time){
WriteElement(23,ByteArrayHelper.Latin1Bytes(time));}
public void WriteGeneralizedTime(string time){
WriteElement(24,ByteArrayHelper.Latin1Bytes(time));}
public void WriteOid(string oid){
WriteOidWithTag(6,oid);}
public void WriteOidWithTag(int tag,string oid){
string[] parts=ByteArrayHelper.SplitAll(oid,".",true);
long[] values=new long[parts.Length];
for(int index=0;index<parts.Length;index++)
{
try{
values[index]=ByteArrayHelper.ParseLong(parts[index]);
}catch(Exception){
throw new CryptoException(445,"CAsnBuilder: invalid OID string \""+oid+"\"");}
}
BitWriter encoded=new BitWriter();
// The first two arcs share one byte as first*40+second, so "1.2" gives 0x2A.
encoded.AddByte((byte)((values[0]*40+values[1])&255));
for(int index=2;index<values.Length;index++){
long remaining=values[index];
long divisor=1;
// Finds the highest power of 128 not above the value, then emits base-128 digits from most
// significant, with the continuation bit on all but the last. For 840: 0x86 then 0x48.
while(divisor*128<=remaining){
divisor*=128;}
while(divisor>1){
long digit=remaining/divisor;
encoded.AddByte((byte)(digit|128));
remaining-=digit*divisor;divisor/=128;}
encoded.AddByte((byte)(remaining&255));}
byte[] content=encoded.GetBytes();
WriteElement(tag,content);}
public byte[] GetBytes(){
return buffer.GetBytes();}
AsnElement2 current=null;
AsnElement2 PushElement(){
AsnElement2 element=new AsnElement2();
if(current==null){
current=element;
}else{
current.Next=element;element.Previous=current;current=element;}
return element;}
AsnElement2 PopElement(){
if(current==null)throw new CryptoException(446,"CAsnBuilder: no more element to pop.");
AsnElement2 element=current;current=current.Previous;
if(current!=null){
current.Next=null;}
return element;}
void WriteTagByte(int tag){
buffer.AddByte((byte)(tag&255));AddWritten(1);}
void Append(byte[] bytes){
buffer.Add(bytes);AddWritten(bytes.Length);}
void InsertAt(byte[] bytes,int offset){
buffer.InsertAt(bytes,offset);AddWritten(bytes.Length);}
void AddWritten(int count){
for(AsnElement2 element=current;element!=null;element=element.Previous){
element.Consumed+=count;}
}
/// <summary>
/// Values under 128 use the short form. Otherwise the bytes are written big-endian from the end of
/// a nine-byte scratch array, preceded by 0x80 plus their count; 300 gives 82 01 2C.
/// </summary>
byte[] EncodeLength(long value){
if(value<128)return new byte[]{(byte)(value&255)};
byte[] bytes=new byte[9];
int index=8;
while(value>0){
bytes[index]=(byte)(value&255);value>>=8;index--;}
bytes[index]=(byte)(128|(8-index));
return ByteArrayHelper.CopyBytes(bytes,index,9-index);}
/// <summary>
/// Besides IsPrintableChar's set, this also accepts '*', '&amp;' and '@'.
/// </summary>
public static bool IsPrintable(string text){
int index=0;
while(index<text.Length){
char character=text[index];
if(!(IsPrintableChar(character)||character=='*'||character=='&'||character=='@'))return false;
index++;}
return true;}
static bool IsPrintableChar(char c){
if(('a'<=c&&c<='z')||('A'<=c&&c<='Z')||('0'<=c&&c<='9')||c==' '||c=='\''||c=='('||c==')'||c=='+'||c==','||c=='-'||c=='.'||c=='/'||c==':'||c=='='||c=='?')return true;
return false;
}
/// <summary>
/// Produces minimal two's-complement content. Negative values start from all eight bytes and drop
/// leading 0xFF bytes while the next byte keeps the sign bit: -129 gives FF 7F, and -1 gives FF.
/// Positive values of 128 or more get a leading 00 when their top bit is set: 200 gives 00 C8.
/// </summary>
static byte[] EncodeInteger(long value){
byte[] bytes=new byte[16];
if(value<0){
for(int index=0;index<8;index++){
bytes[index]=(byte)((value>>(((8-index)-1)*8))&255);
}
int skip=0;
for(int index=0;index<7;index++){
if(bytes[index]==255&&(bytes[index+1]&128)==128){
skip++;
}else{
break;}
}
return ByteArrayHelper.CopyBytes(bytes,skip,8-skip);
}else if(value<128){return new byte[]{(byte)(value&255)};}
int position=8;while(value>0){
bytes[position]=(byte)(value&255);value>>=8;position--;}
if((bytes[position+1]&128)!=0){
bytes[position]=0;position--;}
return ByteArrayHelper.CopyBytes(bytes,position+1,8-position);}
}
/// <summary>
/// One open element in the reader's or writer's nesting stack. Length is -1 for the indefinite
/// form. Consumed counts the bytes inside the element read or written since it was pushed.
/// StartOffset is used only by the writer.
/// </summary>
sealed class AsnElement2 {
public int Tag;
public long Length;
public long Consumed;
public int StartOffset;
public bool IsIndefinite(){
return Length==-1;}
public AsnElement2 Previous=null;public AsnElement2 Next=null;}
}
