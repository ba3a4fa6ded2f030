/*
 * Append-only int list whose array starts at 10 slots and grows by half when full (10, 15, 22).
 * GetItem checks only the array bounds.
 */
namespace CloudStorage2{
internal sealed class IntList {
public IntList() {
	Reset();
}
private int count =  0;

private int[] items= null;

public void Reset(){
	count= 0;
	items= new int[10];
}

public int GetCount(){
	return count;
}

public int GetItem(  int index){
	return items[index];
}

public void Add(  int value){
	if(count==items.Length){
		int[] grown= new int[items.Length+items.Length/2];
		ArrayHelper.ArrayCopy( items, 0, grown, 0, items.Length);
		items= grown;
	}
	items[count]= value;
	count++;
}
}
}
