/*
 * Converts an instance to bool, true whenever the reference isn't null.
 */
using System;

public class Nullable
{
    public static implicit operator bool(Nullable o) 
    {
        return (o != null);
    }
}
