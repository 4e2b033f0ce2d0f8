/*
 * Parses one CSV TextAsset into a dictionary of typed records keyed by the integer in each row's
 * first cell. The first line is read as the header; its column names let FindColumn and the
 * GetDataBy helpers find a cell by name. Each later line is split into cells and handed, together
 * with this table, to QGameDataMgr.CreateTable, whose record classes read their fields back
 * through those helpers. Conversion errors and missing-column errors are raised as the two nested
 * exception types, which Load catches per row.
 */
using UnityEngine;
using System;
using System.Collections;

public class DataTableType : System.Collections.Generic.Dictionary<int,object>
{
	
}


public class QGameDataTable
{
	System.Collections.ArrayList	m_columnList;
	public DataTableType	m_containerData = new DataTableType();
	
	public QGameDataTable(GAME_DATA_TYPE eType, TextAsset csvFile)
	{
		Load(eType, csvFile);
	}
	
	public bool Load(GAME_DATA_TYPE eType, TextAsset csvFile)
	{
		if(null == csvFile)
			return false;
		
		// The text is split on '\n' only, so CRLF lines keep a trailing '\r'. The cell pattern
		// excludes '\r' from unquoted cells.
		string[] szRowData = csvFile.text.Split("\n"[0]);
		
		if(false == ReadColumn(ref szRowData))
			return false;
	
		try
		{
			// Starts at 1 because row 0 is the header.
			for (int i=1; i < szRowData.Length; i++)
			{
			    System.Collections.ArrayList items = SplitCsvLine(szRowData[i]);
			    // An empty line yields no cells and is skipped.
			    if (items.Count <= 0)
			        continue;
				// A first cell that is not an integer throws here, outside the inner try. The
				// outer catch then ends the load with false, and rows already added are kept.
				int key = Convert.ToInt32( items[0] );
				// When a key appears twice, the first row wins and the later one is only logged.
				if( m_containerData.ContainsKey(key) == true )
				{
					Debug.LogWarning(string.Format("already hash key index({2}) {0} : {1}", eType.ToString(), csvFile.name, key));
				}
				else
				{
					try
					{
						m_containerData.Add(key,  QGameDataMgr.CreateTable(eType, this, items));
					}
					catch ( NotConvertTableData e)
					{
						Debug.LogError(string.Format("Can\'t convert [{2}] to {3} at line {1} in {0}.{4}", eType, i, e.value, e.typename, e.columnname ));
					}
					catch ( NotExistColumn e)
					{
						Debug.LogError(string.Format("Doesn\'t exist column [{1}] in {2}:{0}", eType, e.columnname, csvFile.name ));
						// A missing column stops the whole load, because every later row would
						// fail the same way.
						return false;
					}
					catch ( Exception e )
					{
						Debug.LogError(string.Format("Error on CreateTable({3}<{0}>) at line {1}: {2}", eType, i, e, csvFile.name));
					}
				}

			}
		}
		catch ( Exception )
		{
			Debug.LogError(eType.ToString());
			return false;
		}
		
		return true;
	}
	
	
	static System.Collections.ArrayList SplitCsvLine(string line)
	{
	    // Each match is one cell: either an empty cell just before a comma or line break, a
	    // double-quoted cell that may contain commas (doubled quotes are kept as they appear), or
	    // a run of characters up to the next comma.
	    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("(((?<x>(?=[,\\r\\n]+))|\"(?<x>([^\"]|\"\")+)\"|(?<x>[^,\\r\\n]+)),?)", System.Text.RegularExpressions.RegexOptions.ExplicitCapture);
	    System.Text.RegularExpressions.MatchCollection mc = r.Matches(line);
	    System.Collections.ArrayList retList = new System.Collections.ArrayList();
	    foreach(System.Text.RegularExpressions.Match m in mc)
	    {
	        retList.Add(m.Groups[1].Value);
	    }
	    return retList;
	}
	
	void RemoveCodeTag()
	{
		
		string temp = (string)m_columnList[0];
		char[] temparr = temp.ToCharArray();
		int i	= 0;
		
		for( i=0 ; i<temparr.Length ; ++i ) 
		{
			if( char.IsLetter( temparr[i] ) )
				break;
				
		}
		
		m_columnList[0] = temp.Remove( 0 , i );
	}
	
	bool ReadColumn(ref string[] rowData)
	{
		if(rowData.Length <= 0)
			return false;
		
		m_columnList = SplitCsvLine(rowData[0]);
		
		if(m_columnList.Count <= 0)
			return false;
		
		RemoveCodeTag();
		
		return true;
	}
	
	public int FindColumn(string columnName)
	{
		return m_columnList.IndexOf(columnName);
	}
	
	public object FindData(int key)
	{
		if( false == m_containerData.ContainsKey(key) )
			return null;
		
		return m_containerData[key];
	}
	
	public int GetCount()
	{
		return m_containerData.Count;
	}
	
	public object GetHashTable()
	{
		return m_containerData;
	}
	
	public class NotConvertTableData:System.Exception
	{
		public NotConvertTableData(string columnname, string typename, string value)
		{
			this.columnname = columnname;
			this.typename = typename;
			this.value = value;
		}
		public string columnname;
		public string typename;
		public string value;
	}
	
	public class NotExistColumn:System.Exception
	{
		public NotExistColumn(string columnname)
		{
			this.columnname = columnname;
		}
		public string columnname;
	}
	
	public int GetDataByInt(System.Collections.ArrayList arrayData, string nameColumn)
	{
		// Unlike the float and string readers, a missing column throws here, which makes Load
		// stop.
		int	index	= FindColumn(nameColumn);
		if(index == -1)
		{
			System.Exception e = new NotExistColumn(nameColumn);
			throw e;
		}
		
		// A row shorter than the header gives 0 for the missing trailing cells. An empty cell that
		// is present fails to convert and throws instead.
		if(arrayData.Count <= index)
			return 0;
		
		int value = 0;
		
		try
		{
			value = Convert.ToInt32((string)arrayData[index]);
		}
		catch ( FormatException )
		{
			System.Exception e = new NotConvertTableData(nameColumn, "int", arrayData[index].ToString());
			throw e;
		}
	
		return value;
	}
	
	public float GetDataByFloat(System.Collections.ArrayList arrayData, string nameColumn)
	{
		int	index	= FindColumn(nameColumn);
		if(index == -1)
		{
			return 0.0f;
		}
		
		if(arrayData.Count <= index)
			return 0.0f;
		
		float value = 0.0f;
		
		try
		{
			value = (float)Convert.ToDouble((string)arrayData[index]);
		}
		catch ( FormatException )
		{
			System.Exception e = new NotConvertTableData(nameColumn, "float", arrayData[index].ToString());
			throw e;
		}
	
		return value;
	}
	
	public string GetDataByString(System.Collections.ArrayList arrayData, string nameColumn)
	{
		int	index	= FindColumn(nameColumn);
		if(index == -1)
		{
			return string.Empty;
		}
		
		if(arrayData.Count <= index)
			return string.Empty;
		
		string value = string.Empty;
		
		try
		{
			value = (string)arrayData[index];
		}
		catch ( FormatException )
		{
			System.Exception e = new NotConvertTableData(nameColumn, "string", arrayData[index].ToString());
			throw e;
		}
	
		return value;
	}
}
