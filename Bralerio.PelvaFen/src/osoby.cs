/*
 * Nine people as named values, numbered zero to eight in declaration order.
 */
namespace Bralerio.PelvaFen
{
    public enum osoby
    {
        adam,
        pawełP,
        pawełZ,
        krzysiek_t,
        anna_p,
        tadek,
        jacek,
        jozek,
        wojtek
    }
}
