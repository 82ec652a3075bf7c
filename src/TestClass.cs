/*
 * Holds one static counter, aaa, set to 1; the class is marked Serializable.
 */
using System;

[Serializable]
public class TestClass
{
    public static int aaa = 1;

}
