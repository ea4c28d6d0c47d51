namespace Common
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Holds an element whose link target, named by guid, may not exist yet while loading.
	/// </summary>
	public class GuidConnection
	{
		//
        //	wenn die Elemente nicht existieren, dann in GuidConnectionContainer speichern, später Reconnect durchführen
		//
		public Element element;
		public string guid;

		 public GuidConnection(Element element, string guid)
		{
			this.element = element;
			this.guid = guid;
		}
	}

	/// <summary>
	/// Collects loaded elements and pending guid links so the links can be resolved once loading
	/// has finished. Reconnect must run after every target has been added.
	/// </summary>
	public class GuidConnectionContainer
	{
		//
		// die bisher erzeugten Elemente, die noch keine connection hatten
		//
		public List<Element> items = null;


		//
		// noch abzuarbeitende Elemente, die noch eine Connection zu erstellen haben,
		// die bisher noch nicht im items existieren
		// 
		public List<GuidConnection> connections = null;

		//
		// die gespeicherten Elemente (items) eintragen
		//
		public void Add(Element element)
		{
			if (items == null)
			{
				items = new List<Element>();
			}

			items.Add(element);
		}

		//
		// noch zu erstellende Connections eintragen
		//
		public void Add(Element element, string guid)
		{
			if (connections == null)
			{
				connections = new List<GuidConnection>();
			}

			connections.Add(new GuidConnection(element, guid));
		}

		//
		// Element mit der Guid suchen
		//
		public Element GetItem(string guid)
		{
			if (items != null)
			{
				foreach (Element element in items)
				{
					if (element.guid != null && element.guid.Valid)
					{
						if (element.guid.Text == guid)
						{
							return element;
						}
					}
				}
			}

			return null;
		}

		//
		// alle noch vorhandenen Connections durchgehen
		// eingetragene Element zur Connection suchen
		//
		public int Reconnect()
		{
			int nNr = 0;
			if (connections != null)
			{
				Element element;
				foreach (GuidConnection connection in connections)
				{
					element = GetItem(connection.guid);
					if (element != null)
					{
						connection.element.Add(element);
						nNr++;
					}
				}
			}

			return nNr;
		}
	}
}
