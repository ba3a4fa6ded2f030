/*
 * Defines four small holder types: two item subclasses that only add cloning (one also exposes
 * text), and two records whose string fields each live in their own TextBuilder3, written with
 * SetTo and read back with AsString. Record also carries an integer index that means unset at -1,
 * and its Reset restores that value along with clearing every builder. Each Clone returns
 * MemberwiseClone.
 */
using System;

namespace CloudStorage2 {
	internal sealed class PlainItem : RecordState2 {
		public PlainItem() {
		}

		public override System.Object Clone() {
			return MemberwiseClone();
		}
	} // class

	internal sealed class TextItem : HashState {
		public TextItem() {
		}

		/// <summary>
		/// Returns whatever the inherited GetCreator gives; this class stores no text of its own.
		/// </summary>
		public System.String GetText() {
			return this.GetCreator();
		}

		public override System.Object Clone() {
			return MemberwiseClone();
		}
	} // class

	internal sealed class Record : System.ICloneable {
		/// <summary>
		/// Is -1 after the default constructor or Reset; only the five-argument constructor or
		/// SetIndex give it another value.
		/// </summary>
		private int index;

		private TextBuilder3 name = new TextBuilder3();
		private TextBuilder3 title = new TextBuilder3();
		private TextBuilder3 code = new TextBuilder3();
		private TextBuilder3 label = new TextBuilder3();
		private TextBuilder3 note = new TextBuilder3();

		public Record() {
			index = -1;
		}

		/// <summary>
		/// The code builder is not set here, so it stays as a freshly made TextBuilder3 until
		/// SetCode is called.
		/// </summary>
		public Record(string nameValue, string titleValue, int indexValue, string labelValue, string noteValue) {
			name.SetTo(nameValue);
			title.SetTo(titleValue);
			index = indexValue;
			label.SetTo(labelValue);
			note.SetTo(noteValue);
		}

		/// <summary>
		/// Returns the record to the state the default constructor leaves, with index back at -1.
		/// </summary>
		public void Reset() {
			name.Reset();
			title.Reset();
			code.Reset();
			index = -1;
			label.Reset();
			note.Reset();
		}

		public System.String GetName() {
			return name.AsString();
		}

		public System.String GetTitle() {
			return title.AsString();
		}

		public System.String GetCode() {
			return code.AsString();
		}

		public int GetIndex() {
			return index;
		}

		public System.String GetLabel() {
			return label.AsString();
		}

		public System.String GetNote() {
			return note.AsString();
		}

		public void SetName(string value) {
			name.SetTo(value);
		}

		public void SetTitle(string value) {
			title.SetTo(value);
		}

		public void SetCode(string value) {
			code.SetTo(value);
		}

		public void SetIndex(int value) {
			index = value;
		}

		public void SetLabel(string value) {
			label.SetTo(value);
		}

		public void SetNote(string value) {
			note.SetTo(value);
		}

		/// <summary>
		/// Copies each field's value as it stands; no new TextBuilder3 instances are created.
		/// </summary>
		public object Clone() {
			return MemberwiseClone();
		}
	} // class

	internal sealed class Quartet : ICloneable {
		private TextBuilder3 first = new TextBuilder3();
		private TextBuilder3 second = new TextBuilder3();
		private TextBuilder3 third = new TextBuilder3();
		private TextBuilder3 fourth = new TextBuilder3();

		public Quartet() {
		}

		/// <summary>
		/// Sets only three of the four builders; fourth stays as freshly made until SetFourth is
		/// called.
		/// </summary>
		public Quartet(string firstValue, string secondValue, string thirdValue) {
			first.SetTo(firstValue);
			second.SetTo(secondValue);
			third.SetTo(thirdValue);
		}

		public void Reset() {
			first.Reset();
			second.Reset();
			third.Reset();
			fourth.Reset();
		}

		public System.String GetFirst() {
			return first.AsString();
		}

		public System.String GetSecond() {
			return second.AsString();
		}

		public System.String GetThird() {
			return third.AsString();
		}

		public System.String GetFourth() {
			return fourth.AsString();
		}

		public void SetFirst(string value) {
			first.SetTo(value);
		}

		public void SetSecond(string value) {
			second.SetTo(value);
		}

		public void SetThird(string value) {
			third.SetTo(value);
		}

		public void SetFourth(string value) {
			fourth.SetTo(value);
		}

		public object Clone() {
			return MemberwiseClone();
		}
	} // class

} // CloudStorage2
