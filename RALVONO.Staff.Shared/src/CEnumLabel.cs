/*
 * Keeps display labels for enum values, filled from a DataTable or from a ValueLabel array, and
 * reads them back per value or per enum type. Two Hashtables are kept in step: one maps the enum
 * Type to its ValueLabel array, the other maps each boxed enum value to its label. Boxed values of
 * different enum types never compare equal, so equal numbers in different enums do not collide.
 * Registering a type again replaces its array and the labels of the values it lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace RALVONO.Staff.Shared
{
    public class CEnumLabel
    {
        Hashtable _htLabelsByType = new Hashtable();
        Hashtable _htLabelsByValue = new Hashtable();

        public CEnumLabel()
        {

        }

        public string ToString(Type type, object oValue, Enum eDefault)
        {
            // The raw value is first turned into a member of type through CConvertUtils.ToEnum,
            // then looked up like any other enum value.
            return ToString((Enum)CConvertUtils.ToEnum(type, oValue, eDefault));
        }

        public string ToString(Enum enVal)
        {

            object oObj = _htLabelsByValue[enVal];
            if (oObj is string)
            {
                return oObj as string;
            }
            else
            {
                // A value with no registered label gives an empty string, not null.
                return String.Empty;
            }
        }

        public ValueLabel[] GetValueLabels(Type tpEnum)
        {
            if (!tpEnum.IsEnum)
                throw new StaffException("Ukendt Enumtype");

            // Returns null when the enum type has not been registered.
            ValueLabel[] arr = _htLabelsByType[tpEnum] as ValueLabel[];

            return arr;
        }

        public ValueLabel[] GetValueLabelsAsBytes(Type tpEnum)
        {
            if (!tpEnum.IsEnum)
                throw new StaffException("Ukendt Enumtype");

            ValueLabel[] arr = _htLabelsByType[tpEnum] as ValueLabel[];

            if (arr == null)
            {
                throw new StaffException("Enumtype har ikke oprettet nogle labels.");
            }

            ValueLabel[] arrBytes = new ValueLabel[arr.Length];


            for (int i = 0; i < arr.Length; i++)
            {
                // Each value is converted through CConvertUtils.ToByte. A value outside 0..255
                // fails the conversion and becomes 0.
                arrBytes[i] = new ValueLabel(
                    CConvertUtils.ToByte(arr[i].Value),
                    arr[i].Label);
            }
            return arrBytes;
        }

        public void AddTableBasedLabels(DataTable dt, Type tpEnum,
            string sValue, string sLabel)
        {
            // An empty table returns at once, leaving any earlier registration of the type in
            // place.
            if (dt.Rows.Count == 0)
                return;

            DataColumn cVal = dt.Columns[sValue];
            DataColumn cLabel = dt.Columns[sLabel];

            ArrayList arr = new ArrayList();

            foreach (DataRow rw in dt.Rows)
            {
                try
                {
                    // Enum.Parse accepts either the member name or its number as text. Rows that
                    // fail to parse, or that fail to read, are silently skipped.
                    object oVal = Enum.Parse(tpEnum, rw[cVal].ToString());
                    _htLabelsByValue[oVal] = rw[cLabel].ToString();

                    arr.Add(new ValueLabel(oVal, rw[cLabel].ToString()));
                }
                catch (Exception)
                {
                }
            }
            ValueLabel[] vls = new ValueLabel[arr.Count];
            arr.CopyTo(vls);
            _htLabelsByType[tpEnum] = vls;
        }
        public void Insert(Type tpEnum, ValueLabel[] vls)
        {
            // Only the counts are compared, so each defined member must have exactly one entry.
            // PlanStatus is exempt from this check.
            if (Enum.GetValues(tpEnum).Length != vls.Length 
                && tpEnum != typeof(PlanStatus))
                throw new StaffException("Enumerator (" + tpEnum.FullName + ") doesnt have labels for all values");

            _htLabelsByType[tpEnum] = vls;

            foreach (ValueLabel vl in vls)
            {
                _htLabelsByValue[vl.Value] = vl.Label;
            }
        }

    }
}
