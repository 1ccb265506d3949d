/*
 * Groups checks of CheckableDictionary, one method for each kind of value it holds (int, long,
 * double, bool, string, nested dictionary, array and enum), with a shared Assert helper that can
 * also log passes.
 */
using UnityEngine;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino
{
    public class CheckableDataTests
    {
        enum TestEnum
        {
            DefaultValue = 0,
            EnumValue1 = 1,
            EnumValue2 = 2
        }

        CheckableDictionary data;

        void TestInt()
        {
        }

        void TestLong()
        {
        }

        void TestDouble()
        {
        }

        void TestBool()
        {
        }

        void TestString()
        {
        }

        void TestDictionary()
        {
        }

        void TestArray()
        {
        }
        void TestEnumFunc()
        {
        }

        void Assert(bool condition, string message, bool logPass = false)
        {
        }
    }
}
