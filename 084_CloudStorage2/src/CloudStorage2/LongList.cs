/*
 * Append-only long list whose array starts at 10 slots and grows by half when full, to 15 then 22.
 * GetItem checks array bounds, not count.
 */
namespace CloudStorage2{
internal sealed class LongList {
	private int count =  0;

	private long[] items= null;

	public LongList() {
		Reset();
	}

	public void Reset(){
		count= 0;
		items= new long[10];
	}

	public int GetCount(){
		return count;
	}

	public long GetItem(  int index){
		return items[index];
	}

	public void Add(  long value){
		if(count==items.Length){
			long[] grown= new long[items.Length+items.Length/2];
			ArrayHelper.ArrayCopy( items, 0, grown, 0, items.Length);
			items= grown;
		}
		items[count]= value;
		count++;
	}
}
}
