/*
 * A spin control that keeps a length internally in points and shows it in the chosen display unit,
 * with two decimals and a unit suffix. UpdateText parses the typed text, converts it to points and
 * rewrites it in the display unit. The up and down buttons first re-parse the text, then step by
 * 0.1 display units and redisplay. Setting Unit does not redraw the text; the next parse or
 * InternalValue assignment does.
 */
using System;
using System.Windows.Forms;

namespace Mirilix.Tab
{
	public class UnitHandlingUpDown : DomainUpDown
	{
		public const string DOUBLE_FORMAT = "0.00";
		/// <summary>
		/// Length in points, 72 per inch; every conversion starts or ends here.
		/// </summary>
		double m_internalValue;
		UnitHandlingEnum m_Unit;

		public enum UnitHandlingEnum { Inches, Picas, Points, MM, CM };

		public UnitHandlingUpDown()
		{
			m_internalValue = 0.0;
			m_Unit = UnitHandlingEnum.Inches;
		}	

		// overrides
		public override void UpButton()
		{
			UpdateText();
			// The UpdateText result is ignored, so unparsable text leaves the old value to be
			// stepped. One step in Inches is 0.1 × 72 = 7.2 points.
			m_internalValue += GetPointValueFromUnit(0.1); 
			this.Text= GetStringFromUnit();
		}

		public override void DownButton()
		{
			UpdateText();
			m_internalValue -= GetPointValueFromUnit(0.1);
			this.Text= GetStringFromUnit();
		}
		
		public bool UpdateText()
		{			
			try
			{
				string number = this.Text.Trim();
				string unit = "";
				int number_end = -1;
				
				// get number and unit seperately
				for (int i=number.Length-1; i>=0; i--)
				{
					char c = number[i];
					if (c > '/' && c < ':')
					{
						number_end = i;
						break;
					}
				}
				// Text with no digit returns false and leaves the value unchanged.
				if (number_end == -1) return false;
				unit = number.Substring(number_end+1, number.Length-1-number_end).ToUpper().Trim();
				number = number.Substring(0,number_end+1).Trim();
				// Parses with the current culture; a malformed number throws and is caught below,
				// returning false.
				double value = Double.Parse( number );
				switch (unit)						
				{
					case "\"":
					case "IN":
					case "INCH":
					case "INCHES":
						m_internalValue = value*72.0;
						break;
					case "CM":
						m_internalValue = value*28.346456692913385;
						break;
					case "MM":
						m_internalValue = value*2.834645669291339;
						break;
					case "PT":
					case "POINT":
					case "POINTS":
						m_internalValue = value*1.0;
						break;		
      
					case "PI":
					case "PICA":
					case "PICAS":
						m_internalValue = value*12.0;
						break;
					// An empty or unknown unit means the number is read in the current display
					// unit.
					default:
						switch (m_Unit)
						{
							case UnitHandlingEnum.Inches:
								m_internalValue = value*72.0;
								break;
							case UnitHandlingEnum.CM:
								m_internalValue = value*28.346456692913385;
								break;
							case UnitHandlingEnum.MM:
								m_internalValue = value*2.834645669291339;
								break;
							case UnitHandlingEnum.Points:
								m_internalValue = value*1.0;
								break;		
							case UnitHandlingEnum.Picas:
								m_internalValue = value*12.0;
								break;
						}
						break;
				}
				
				// Rewrites the input in normalized form, e.g. "1 in" in Inches becomes 1.00
				// followed by a double quote.
				this.Text = GetStringFromUnit();
			}
			catch (Exception)
			{
				return false;
			}
			
			return true;
		}

		public double InternalValue
		{
			get { return m_internalValue; }
			set 
			{
				m_internalValue = value;
				this.Text = GetStringFromUnit();
			}
		}
		public UnitHandlingEnum Unit
		{
			get { return m_Unit; }
			set 
			{
				m_Unit = value; 
			}
		}

		// internal routines
		// -----------------
		string GetStringFromUnit()
		{
			double temp=0.0;
			switch (m_Unit)
			{
				case UnitHandlingEnum.Inches:
					temp = m_internalValue * (1.0/72.0);
					break;
				case UnitHandlingEnum.CM:
					temp = m_internalValue * (1.0/28.346456692913385);
					break;
				case UnitHandlingEnum.MM:
					temp = m_internalValue * (1.0/2.834645669291339);
					break;
				case UnitHandlingEnum.Points:
					temp = m_internalValue * 1.0;
					break;
				case UnitHandlingEnum.Picas:
					temp = m_internalValue * (1.0/12.0);
					break;
			}
			// The number is formatted with the current culture and two decimals.
			return temp.ToString(DOUBLE_FORMAT) + GetUnitSuffix();
		}

		/// <summary>
		/// Converts an amount in the display unit to points, using the same factors as UpdateText.
		/// </summary>
		double GetPointValueFromUnit(double inputvalue)
		{
			double realvalue = 0.0;
			switch (m_Unit)
			{
				case UnitHandlingEnum.Inches:
					realvalue = inputvalue * 72.0;
					break;
				case UnitHandlingEnum.CM:
					realvalue = inputvalue * 28.346456692913385;
					break;
				case UnitHandlingEnum.MM:
					realvalue = inputvalue * 2.834645669291339;
					break;
				case UnitHandlingEnum.Points:
					realvalue = inputvalue * 1.0;
					break;
				case UnitHandlingEnum.Picas:
					realvalue = inputvalue * 12.0;
					break;
			}

			return realvalue;

		}

		string GetUnitSuffix()
		{
			// The inch suffix is a bare double quote with no space, which UpdateText accepts back
			// as inches.
			string suffix = "\"";			
			switch (m_Unit)
			{
				case UnitHandlingEnum.Inches:
					suffix = "\"";
					break;
				case UnitHandlingEnum.CM:
					suffix = " cm";
					break;
				case UnitHandlingEnum.MM:
					suffix = " mm";
					break;
				case UnitHandlingEnum.Points:
					suffix = " pt";
					break;
				case UnitHandlingEnum.Picas:
					suffix = " pi";
					break;
			}
			return suffix;
		}



	}
}
