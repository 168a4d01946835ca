/// <summary>
/// Keeps the slot objects of a shelf zone ordered left to right by world x and tests whether a book
/// fits the gap left by a removed book. Start must create the list before any slot is added. Each
/// add re-sorts and copies the order back into BoxSlotsList, so Slots and the list match after
/// every add. OnRemoveBook changes only the list, so Slots keeps the old order until the next add.
/// </summary>
public class BooksHitZonesComponent : UnityEngine.MonoBehaviour
{
    public System.Collections.Generic.List<UnityEngine.GameObject> BoxSlotsList;
    public UnityEngine.GameObject[] Slots;
    public UnityEngine.GameObject removedBookWidth;
    public bool bookRemovedFromThis;
    private UnityEngine.GameObject temp;
    private void Start()
    {
        this.BoxSlotsList = new System.Collections.Generic.List<UnityEngine.GameObject>();
    }
    public void BooksHitZonesCustomConstructor(UnityEngine.GameObject slot)
    {
        this.BoxSlotsList.Add(slot);
        this.BubbleSort();
    }
    public void BubbleSort()
    {
        int copyIndex;
        int pass;
        int index;
        this.Slots = this.BoxSlotsList.ToArray();
        pass = 1;
        // This is a bubble sort with n-1 passes that swaps neighbours whose left x is larger;
        // equal x values keep their order. For x values 3, 1, 2, the first pass gives 1, 3, 2 and
        // the second gives 1, 2, 3.
        while ( pass <= ( this.Slots.Length - 1 ) )
        {
            index = 0;
            while ( index <= ( this.Slots.Length - 2 ) )
            {
                if ( this.Slots[ index ].transform.position.x > this.Slots[ ( index + 1 ) ].transform.position.x )
                {
                    this.temp = this.Slots[ ( index + 1 ) ];
                    this.Slots[ ( index + 1 ) ] = this.Slots[ index ];
                    this.Slots[ index ] = this.temp;
                }
                index++;
            }
            pass++;
        }
        copyIndex = 0;
        while ( copyIndex < this.Slots.Length )
        {
            this.BoxSlotsList[ copyIndex ] = this.Slots[ copyIndex ];
            copyIndex++;
        }
    }
    public void OnRemoveBook(UnityEngine.GameObject toRemove)
    {
        this.BoxSlotsList.Remove(toRemove);
    }
    public bool OnCalculateSpaceBetweenBooks(UnityEngine.GameObject currentBook)
    {
        // A book fits if its bounds width is at most the removed book's width plus 0.2 world
        // units. With a removed width of 1.0, 1.15 fits and 1.25 does not.
        if ( currentBook.GetComponent<UnityEngine.Renderer>().bounds.size.x <= ( this.removedBookWidth.GetComponent<UnityEngine.Renderer>().bounds.size.x + 0.2f ) )
        {
            return true;
        }
        return false;
    }
}
