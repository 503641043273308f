/*
 * Adds a typed Klonuj copy method next to ICloneable's untyped Clone, which returns object.
 */
namespace Bralerio.PelvaFen
{
    public interface IKlonowalny<T> : System.ICloneable
    {
        T Klonuj();

    }
}
