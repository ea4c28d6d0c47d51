/*
 * Holds configured persistent variables, each identified by title plus array index and carrying a
 * value and an address, and the container that manages them. Every entry registers its items
 * against one descriptor list that is built once and shared by all instances. SetVariableValue
 * updates an entry with matching title and index or appends a new one. UpdateAddress then takes
 * compiled variables and sets each entry's address to that variable's base address plus the index.
 */
using System;
using System.Text;
using Common;

namespace Oel
{
	public class PersistentVariablesConfig : ElementDataItems
	{
		public ValidByte index;
		/// <summary>
		/// Shared by every instance; filled once by InitClass and only read afterwards.
		/// </summary>
		private static DataItemDiscriptorList dataItemList = null;
		public ValidInt32 wert;
		public ValidUInt16 address;

		public static void InitClass()
		{
			// Repeated calls keep the list built by the first call.
			if (dataItemList == null)
			{
				dataItemList = new DataItemDiscriptorList();
				dataItemList.list.Add(new DataItemDiscriptor("toString", 150));
				dataItemList.list.Add(new DataItemDiscriptor("titel", 150));
				dataItemList.list.Add(new DataItemDiscriptor("index", 75));
				dataItemList.list.Add(new DataItemDiscriptor("wert", 75));
				dataItemList.list.Add(new DataItemDiscriptor("address", 100));
			}
		}

		public void Init()
		{
			if (dataItemList == null)
			{
				InitClass();
			} // if nur einmal initialisieren

			xmlName = "PersistentVariablesConfig";
			name = "Persistent Variable";

			titel = new ValidString(dataItemList.GetDataItemByName("titel"), this);
			dataItems.Add(titel);

			index = new ValidByte(dataItemList.GetDataItemByName("index"), this);
			// index starts at zero; wert and address keep the values their constructors give them.
			index.ValidWert = 0;
			dataItems.Add(index);

			wert = new ValidInt32(dataItemList.GetDataItemByName("wert"), this);
			dataItems.Add(wert);

			address = new ValidUInt16(dataItemList.GetDataItemByName("address"), this);
			dataItems.Add(address);
		}
		public PersistentVariablesConfig()
		{
			Init();
		}

		/// <summary>
		/// wert is a short that widens into the 32-bit item; address stays unset until
		/// UpdateAddress runs.
		/// </summary>
		public PersistentVariablesConfig(string titel, byte index, short wert)
		{
			Init();
			this.titel.ValidText = titel;
			this.index.ValidWert = index;
			this.wert.ValidWert = wert;
		}

		public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
		{
			// Descriptors are added only when deep lies between 1 and deepMax; the base call runs
			// at every depth.
			if ((deep <= deepMax) && (deep > 0))
			{
				// The default set is titel, address and wert; the full list also includes toString
				// and index.
				if (onlyDefault)
				{
					list.AddItem(dataItemList.GetDataItemByName("titel"));
					list.AddItem(dataItemList.GetDataItemByName("address"));
					list.AddItem(dataItemList.GetDataItemByName("wert"));
				} // Only Default
				else
				{
					list.AddList(dataItemList);
				} // Alle Komponenten

			} // in der aktuellen Ebene (deep)

			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}

		/// <summary>
		/// Example: titel "Speed", index 2 and wert 10 give "Speed [2] = 10".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(titel.Text);
			sb.Append(" [");
			sb.Append(index.Wert.ToString());
			sb.Append("] = ");
			sb.Append(wert.Wert.ToString());

			return sb.ToString();
		}
	} // Class PersistentVariablesConfig


	// ---------------------------------------------------------------------------------------------------


	public class PersistentVariablesConfigContainer : Element
	{

		public PersistentVariablesConfigContainer()
		{
			xmlName = "PersistentVariablesConfigContainer";
			name = "Persistent Variables Confiuration";
			isOnlyContainer = true;
		} // Konstruktor


		// Methoden   ---------------------------------------------------------------------------------------


		/// <summary>
		/// toString-Methode
		/// </summary>
		/// <returns>String-Repraesentation</returns>
		public override string ToString()
		{
			if (container != null)
			{
				return "Number of variables: " + container.Count.ToString();
			} // Anzahl ausgeben
			else
			{
				return "No variables existing";
			} // keine Variablen vorhanden
		}

		public string ToStringLines()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Persisten Variables");

			if (container != null)
			{
				foreach (PersistentVariablesConfig pvc in container)
				{
					sb.Append("  ");
					sb.AppendLine(pvc.ToString());
				}
			}

			sb.AppendLine("<-");

			return sb.ToString();
		}

		public void SetVariableValue(string titel, byte index, short wert)
		{
			// Null or empty titles are ignored.
			if ((titel == null) || (titel.Length == 0) )
				return;

			if (container != null)
			{
				foreach (PersistentVariablesConfig pvc in container)
				{
					// Title and index must both match, so the same title with another index
					// becomes a separate entry; only the first match is updated.
					if ((pvc.titel.Text == titel) && (pvc.index.Wert == index))
					{
						pvc.wert.ValidWert = wert;
						return; // Variable existiert bereits
					} // titel+Index vergleichen

				} // Schleife über Variablen

			} // if es gibt bereits Konfigurierte Variablen

			// Ansonsten neue Variable anlegen (wenn es sie nicht bereits gibt)
			PersistentVariablesConfig newVar = new PersistentVariablesConfig(titel, index, wert);
			// The new entry's address stays unset until UpdateAddress runs.
			Add(newVar);
		}

		/// <summary>
		/// Update für die Addresse der Variablen über den VariablenContainer
		/// </summary>
		/// <param name="variableContainer">Container der compilierten Variablen</param>
		public void UpdateAddress(OelCompile_VariableContainer variableContainer)
		{
			if (container != null)
			{
				foreach (PersistentVariablesConfig pvc in container)
				{
					// Entries whose title has no compiled variable keep their previous address.
					OelCompile_Variable var = variableContainer.Get(pvc.titel.Text);
					if (var != null)
					{
						// The index must be below the array size, or the address is left
						// unchanged. Example: base address 40 and arraySize 4 give 42 for index 2,
						// while index 4 is skipped.
						if (var.arraySize > pvc.index.Wert)
						{
							pvc.address.ValidWert = (ushort) (var.address + pvc.index.Wert);
						}
					} // if Variable gefunden
				}
			}
		} // UpdateAddress

	}

}
