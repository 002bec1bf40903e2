/*
 * Loads view settings per floor value. Each row holds, for a short, a normal and a long range, a
 * float value and four byte flags, followed by four single float settings. Rows are keyed by the
 * floor column, and GetData logs and returns null for a floor with no row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class D_view_attribute:csvLoadModule
{
	/// <summary>
	/// Columns 1 to 5, 6 to 10 and 11 to 15 fill the short, normal and long groups in the same
	/// field order. Columns 16 to 19 then fill the last four floats.
	/// </summary>
	public class _Data
	{		
		public byte		Floor ;
		
		public float  	Value_ShortRange ;
		public byte 	Is_Harvest_Gage_ShortRange ;
		public byte 	Is_Guest_ShortRange;
		public byte		Is_UI_ShortRange ;
		public byte 	Is_UI_Erase_ShortRange;

		public float  	Value_NormalRange ;
		public byte 	Is_Harvest_Gage_NormalRange ;
		public byte 	Is_Guest_NormalRange;
		public byte		Is_UI_NormalRange ;
		public byte 	Is_UI_Erase_NormalRange;

		public float  	Value_LongRange ;
		public byte 	Is_Harvest_Gage_LongRange ;
		public byte 	Is_Guest_LongRange;
		public byte		Is_UI_LongRange ;
		public byte 	Is_UI_Erase_LongRange;

		public float  	Value_C_Rotation ;

		public float	Auto_Zoom_Speed ;

		public float	Boundary_Circle_Size;
		
		public float	Value_defaultRange ;
	}
	
	
	//=========================================================
	private Dictionary<int, _Data> m_mapStr = new Dictionary<int, _Data>() ;
	//=========================================================
	
	
	public D_view_attribute (string _filename):
	base(_filename, false)
	{
	}
	
	protected override void SetData(ref Queue<string> _convertedString)
	{
		int count = _convertedString.Count ;
		
		_Data data = new _Data();
		
		int				i;
		string			value;
		
		for( i = 0; i<count; i++ )
		{
			value = _convertedString.Dequeue();
			switch(i)
			{
				case 0: ParseV( ref data.Floor , value ) ; break;
				                                                                
				// float.Parse without a format provider follows the current culture, so a decimal
				// point in the file may parse wrongly or throw on devices whose culture uses a
				// comma.
				case 1: ParseV( ref data.Value_ShortRange , value ) ; break;
				case 2: ParseV( ref data.Is_Harvest_Gage_ShortRange, value ) ; break;
				case 3: ParseV( ref data.Is_Guest_ShortRange, value ) ; break;
				case 4: ParseV( ref data.Is_UI_ShortRange , value ) ; break;
				case 5: ParseV( ref data.Is_UI_Erase_ShortRange, value ) ; break;

				                                                                
				case 6: ParseV( ref data.Value_NormalRange , value ) ; break;
				case 7: ParseV( ref data.Is_Harvest_Gage_NormalRange, value ) ; break;
				case 8: ParseV( ref data.Is_Guest_NormalRange, value ) ; break;
				case 9: ParseV( ref data.Is_UI_NormalRange , value ) ; break;
				case 10: ParseV( ref data.Is_UI_Erase_NormalRange, value ) ; break;
				                                                                
				case 11: ParseV( ref data.Value_LongRange , value ) ; break;
				case 12: ParseV( ref data.Is_Harvest_Gage_LongRange, value ) ; break;
				case 13: ParseV( ref data.Is_Guest_LongRange, value ) ; break;
				case 14: ParseV( ref data.Is_UI_LongRange , value ) ; break;
				case 15: ParseV( ref data.Is_UI_Erase_LongRange, value ) ; break;


				case 16: ParseV( ref data.Value_C_Rotation , value ) ; break;

				case 17: ParseV( ref data.Auto_Zoom_Speed , value ) ; break;

				case 18: ParseV( ref data.Boundary_Circle_Size , value ) ; break;

				case 19: ParseV( ref data.Value_defaultRange , value ) ; break;

			}
		}
		
		// The byte Floor becomes the int key, so floors range from 0 to 255, and a repeated floor
		// makes Add throw ArgumentException.
		m_mapStr.Add( (int)data.Floor , data );
		
	}
	
	/// <summary>
	/// _ID is the floor number, not a row position.
	/// </summary>
	public _Data GetData(int _ID){
		
		if(!m_mapStr.ContainsKey(_ID))
		{
			Util.LogError(this.GetType().ToString() + " <-- Not Found Code :: " + _ID);  return null; 
		}
		return m_mapStr[_ID];
	}
	
}
