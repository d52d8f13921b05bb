/*
 * Abstract list source that reports an item count and fills a given GameObject for one position.
 */
using UnityEngine;

public abstract class InfDataAdapter  {
	
    public abstract int getCount();
	
    public abstract void getView(GameObject gameObject, int position);
}
