namespace Solvonix.DataObjects
{
    /// <summary>
    /// Assembly-internal contract for objects that carry an Etag string.
    /// </summary>
    interface IEtag
    {
        string Etag { get; set; }
    }
}
