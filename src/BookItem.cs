/// <summary>
/// One card of the collection book: the creature of a run of missions, revealed once all of them
/// have three stars.
/// </summary>
public class BookItem {
    public int dgid;
    public bool isShow;
    public string img;
    public string cn;
}
