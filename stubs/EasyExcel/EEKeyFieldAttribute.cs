// Stand-in for EasyExcel: EEKeyField, marks the int key column of a row class.
using System;

namespace EasyExcel
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EEKeyFieldAttribute : Attribute
    {
    }
}
