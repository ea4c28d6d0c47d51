/*
 * Builds a tree of elements in which each node lists its children in `container` and its owners in
 * `user`, so one element can be shared by several parents. `Add` and `Delete` update both sides of
 * this link together. An element that loses its last owner clears its own children and calls
 * `Destructor`. Change messages travel upward from an element to its owners, filtered per owner,
 * and also reach listeners registered on the element. The same tree is written to and read from
 * XML, where children with a valid guid can be written as guid links instead of nested elements;
 * `ElementDataItems` adds named data values that are saved as attributes.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;


using DaliCommunication;






namespace Common
{
    //***********************************************************
    //*
    //*  Element - Klasse

    #region Element - Klasse

    public class Element : IEnumerable
    {

        /// <summary>
        /// Chooses what `AutoTitel` puts between the title base and the running number: nothing,
        /// "_" or a blank.
        /// </summary>
        public enum TitleSeperator { None, UnderScore, Blank };

        /// <summary>
        /// Owners of this element, each paired with the filter that decides which of this element's
        /// messages reach that owner. `AddToContainer` creates the list on first use; when it
        /// becomes empty again, `DeleteFromContainer` destroys the element.
        /// </summary>
        protected List<UserItem> user = null;
        /// <summary>
        /// Child elements. It stays null until the first `Add`, `GetEnumerator` or derived-class
        /// code creates it, so every reader checks it for null.
        /// </summary>
        public List<Element> container = null;


        public ValidString  guid;
        public ValidString  titel;


        /// <summary>
        /// Central listener list; `SendMessage` hands a message to `ChangeMessageCenter` only when
        /// this list has at least one listener.
        /// </summary>
        public ChangeMessageListener changeMessageListener = new ChangeMessageListener();
        /// <summary>
        /// Listener list that `SendMessage` calls directly, created on the first
        /// `AddDirectMessageListener`.
        /// </summary>
        ChangeMessageListener directChangeMessageListener = null;


        /// <summary>
        /// `ToString` includes the child count, so when this is true, adding, deleting or clearing
        /// children also sends a "toString" value-change message.
        /// </summary>
        protected bool generateToStringMessageWithCountChange = false;
        /// <summary>
        /// When true, `Add` calls `SendChangeMessageUpdate` on the added item and `Delete` calls it
        /// with this container. Only an override such as the one in `ElementDataItems` turns that
        /// call into messages.
        /// </summary>
        protected bool SendChangeMessageUpdateWithAdd = false;


        protected string name = "Element";
        protected string xmlName = "Element";

        protected bool isClearable = false;
        protected bool isOnlyContainer = false;
        protected bool storeContainerInXml = false;

        /// <summary>
        /// Passed by `DestroyContainer` as the toString-blocking flag of each child's `Destroy`.
        /// </summary>
        protected bool clearWithoutMessage = false;





        [Browsable(false)]
        public string Name
        {
            get 
            {
                return (name); 
            }
            set
            {
                name = value;
            }
        }

        [Browsable(false)]
        public string XmlName
        {
            get 
            {
                return (xmlName); 
            }
        }

        [Browsable(false)]
        public bool IsClearable
        {
            get 
            { 
                return (isClearable);
            }
        }


        [Browsable(false)]
        public bool IsOnlyContainer
        {
            get
            {
                return (isOnlyContainer);
            }
        }

        [Browsable(false)]
        public bool StoreContainerInXml
        {
            get
            {
                return (storeContainerInXml);
            }
        }

        [Browsable(false)]
        public bool ClearWithoutMessage
        {
            get
            {
                return (clearWithoutMessage);
            }
        }



        /// <summary>
        /// Returns null for any out-of-range index or a missing list instead of throwing.
        /// </summary>
        [Browsable(false)]
        public Element this[int i]
        {
            get
            {
                if (i < 0 || container == null || i >= container.Count)
                {
                    return (null);
                }
                else
                {
                    return (container[i]);
                }
            }
        }

        /// <summary>
        /// Creates an empty child list if none exists yet, so enumerating a fresh element yields
        /// nothing rather than failing.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            if (container == null)
                container = new List<Element>();
            return ((IEnumerator)container.GetEnumerator());
        }


        [Browsable(false)]
        public virtual ValidString Titel
        {
            // The setter below ignores the value; titles are changed through the `titel` field's
            // `Text` and `ValidText`.
            get 
            {
                return (titel);
            }
            set
            {
            }
        }


        [Browsable(false)]
        public virtual string TitelBase { get { return (null);  } }

        [Browsable(false)]
        public virtual int TitelBaseNextIndex { get { return (0); } }


        /// <summary>
        /// Builds a default title as base plus "_" plus `TitelBaseNextIndex` and runs the numbered
        /// search on it. With no `TitelBase`, the base comes from the "IDS_Element" resource. For
        /// example, base "Element" and next index 3 give "Element_3"; if a sibling already has that
        /// title, the search tries "Element_3_1", then "Element_3_2", and so on.
        /// </summary>
        public void AutoTitel(Element element)
        {
            if (element != null)
            {
                if (element.titel != null)
                {
                    string strBase = element.TitelBase;
                    if (strBase == null)
                        strBase = Resource.GetString("IDS_Element");
                    string newTitel = strBase + "_" + element.TitelBaseNextIndex;
                    AutoTitel(element, newTitel, true, false);
                }
            }
        }

        public void AutoTitel(Element element, string titleBase)
        {
            AutoTitel(element, titleBase, TitleSeperator.UnderScore, 0);
        }



        /// <summary>
        /// Maps the boolean form onto the separator form: `useUnderscore` false means no separator,
        /// and `startWithIndex` true makes the first candidate carry the number 1.
        /// </summary>
        public void AutoTitel(Element element, string titleBase, bool useUnderscore, bool startWithIndex)
        {
            int startIndex = startWithIndex ? 1 : 0;
            TitleSeperator _seperator = useUnderscore ? TitleSeperator.UnderScore : TitleSeperator.None;

            AutoTitel(element, titleBase, _seperator, startIndex);
        }


        /// <summary>
        /// Must be called on the container that holds `parElement`, because `CheckTitle` compares
        /// against this element's children. For example, base "Lamp" with start index 0 first tries
        /// the bare "Lamp", then "Lamp_1", "Lamp_2", and so on until `CheckTitle` accepts one,
        /// which becomes the element's valid title. An empty or null base falls back to the
        /// one-argument overload.
        /// </summary>
        public void AutoTitel(Element parElement, string parTitleBase, TitleSeperator parSep, int parStartIndex)
        {
            int index = 0;
            string titel = parTitleBase;

            if (parTitleBase == null || parTitleBase.Length == 0)
            {
                AutoTitel(parElement);
                return;
            }

            index = (parStartIndex <= 0) ? 0 : parStartIndex;

            
            // The loop has no upper bound and stops only when a candidate passes `CheckTitle`.
            if (parElement != null)
                if (parElement.titel != null)
                {
                    while (true)
                    {
                        // At index 0 the bare base is tried. Any higher index rebuilds the
                        // candidate from the untrimmed base, because `CheckTitle` has trimmed the
                        // previous candidate in place.
                        if (index != 0)
                        {
                            titel = parTitleBase + SeperatorTitle(parSep) + index.ToString();
                        }

                        string err2 = CheckTitle(ref titel, parElement);

                        if (err2.Length == 0)
                        {
                            parElement.titel.ValidText = titel;
                            return;
                        }

                        index++;
                    }
                }
        }


        /// <summary>
        /// Returns a resource key rather than text: an empty string when the title is usable,
        /// "IDS_NameInvalid" when it is null or blank after trimming, and "IDS_NameAlreadyExists"
        /// when another child with a valid title has the same text, ignoring case. The trimmed
        /// title is written back through `parTitle`, and `parCurrentElement` is skipped so an
        /// element does not clash with itself.
        /// </summary>
        public string CheckTitle(ref string parTitle, Element parCurrentElement)
        {
            string err = "IDS_NameInvalid";

            if (parTitle != null)
            {
                parTitle = parTitle.Trim();

                if (parTitle.Length == 0)
                    return (err);

                err = "";

                if (container != null)
                    foreach (Element element in container)
                    {
                        if (element == parCurrentElement)
                            continue;

                        if (element.Titel != null)
                        {
                            if (element.Titel.Valid)
                            {

                                if (string.Compare(parTitle, element.Titel.Text, true) == 0)
                                {
                                    err = "IDS_NameAlreadyExists";
                                    break;
                                }
                            }
                        }
                    }
            }

            return (err);
        }


        string SeperatorTitle(TitleSeperator parSep)
        {
            string res = "";

            switch (parSep)
            {
                case TitleSeperator.Blank:

                    res = " ";
                    break;

                case TitleSeperator.None:

                    break;

                case TitleSeperator.UnderScore:

                    res = "_";
                    break;
            }

            return (res);
        }

        /// <summary>
        /// Returns false without changing anything when the new title is empty or equals the
        /// current text exactly (case-sensitive). Otherwise it tries "name", "name_1", "name_2",
        /// and so on. Each candidate is written into `Text` first, so the optional compare handler
        /// sees the candidate on the element. Without a handler, a clash is a case-insensitive
        /// match against any other child's title text. The accepted candidate is copied into
        /// `ValidText`.
        /// </summary>
        public bool AutoTitel (Element element, string newTitel, AutoTitelCompareEventHandler compareEventHandler)
        {
            if (newTitel == null || newTitel.Length == 0 || element == null || element.titel == null || element.titel.Text != null && element.titel.Text.CompareTo(newTitel) == 0) 
                return(false);


            if (container != null)
            {
                int nr = 0;


                while (true)
                {
                    if (nr == 0)
                        element.titel.Text = newTitel;
                    else
                        element.titel.Text = newTitel + "_" + nr.ToString();

                    bool valid = true;

                    for (int i = 0; i < Count; i++)
                    {
                        Element el = container[i];

                        if (el != null && el != element && el.Titel != null)
                        {
                            if (compareEventHandler != null)
                            {
                                if (compareEventHandler(element, el))
                                {
                                    valid = false;
                                    nr++;
                                    break;
                                }
                            }
                            else
                            {
                                if (string.Compare(element.Titel.Text, el.Titel.Text, true) == 0)
                                {
                                    valid = false;
                                    nr++;
                                    break;
                                }
                            }
                        }
                    }

                    if (valid)
                    {
                        element.titel.ValidText = element.titel.Text;
                        return (true);
                    }
                }
            }


            // With no child list there is nothing to clash with, so the title is taken as given.
            element.titel.ValidText = newTitel;

            return (true);
        }


        public virtual void Destructor()
        {
        }



        /// <summary>
        /// Delivers the message first to direct listeners, then through `ChangeMessageCenter` to
        /// central listeners, then upward to each owner. An owner that is itself the message source
        /// is skipped so a message does not bounce back. Each owner receives a new `ChangeMessage`
        /// built from this one, and that owner repeats the same steps, so the message climbs the
        /// whole ownership graph.
        /// </summary>
        public virtual void SendMessage(ChangeMessage message)
        {
            // The first element to send a message stamps itself as source; a source set by the
            // caller, as in the `originalSource` overload, is kept.
            if (message.source == null)
                message.source = this;

            if (directChangeMessageListener != null)
            {
                directChangeMessageListener.SendChangeMessage(message);
            }

            if (changeMessageListener.ExistListener())
            {
                message.changeMessageListener = changeMessageListener;
                ChangeMessageCenter.SendChangeMessage(message);
            }

            if (user != null)
            {
                for (int i = 0; i < UserCount; i++)
                {
                    UserItem userItem = user[i];

                    if (message.source == userItem.user)
                        continue;

                    switch (userItem.messageFilter)
                    {
                        case TypeMessageFilter.All:
                            userItem.user.SendMessage(new ChangeMessage(message));
                            break;

                        // Passes only messages whose `element` is this element itself, not
                        // messages relayed up from deeper descendants.
                        case TypeMessageFilter.OnlyChangeElement:
                            if (message.element == this)
                                userItem.user.SendMessage(new ChangeMessage(message));
                            break;

                        // Blocks value changes whose name is in the owner's filter list and passes
                        // everything else, including value changes with no name.
                        case TypeMessageFilter.ChangeMessageFilterNegativ:
                            if (message.type == TypeMessage.ChangeValue && userItem.changeMessageFilter != null)
                                if (message.name != null && userItem.changeMessageFilter.Exist(message.name) == true)
                                    break;
                            userItem.user.SendMessage(new ChangeMessage(message));
                            break;

                        // Passes a value change only when its name is null or in the filter list;
                        // messages of other types always pass.
                        case TypeMessageFilter.ChangeMessageFilterPositiv:
                            if (message.type == TypeMessage.ChangeValue && userItem.changeMessageFilter != null)
                                if (message.name != null && userItem.changeMessageFilter.Exist(message.name) == false)
                                    break;
                            userItem.user.SendMessage(new ChangeMessage(message));
                            break;

                        // Passes only value changes, and only when the filter list exists and the
                        // name is null or listed; every other message type is dropped.
                        case TypeMessageFilter.OnlyChangeMessageFilterPositiv:
                            if (message.type == TypeMessage.ChangeValue && userItem.changeMessageFilter != null)
                                if (message.name == null || userItem.changeMessageFilter.Exist(message.name) == true)
                                    userItem.user.SendMessage(new ChangeMessage(message));
                            break;

                        // Like the case above, but passes value changes whose name is null or not
                        // in the list.
                        case TypeMessageFilter.OnlyChangeMessageFilterNegativ:
                            if (message.type == TypeMessage.ChangeValue && userItem.changeMessageFilter != null)
                                if (message.name == null || userItem.changeMessageFilter.Exist(message.name) == false)
                                    userItem.user.SendMessage(new ChangeMessage(message));
                            break;

                    }
                }
            }
        }

        /// <summary>
        /// After notifying this element's listeners and owners, tells every child through
        /// `ChangeMessageInformContainerItems`. The base version of that method only recurses, so
        /// subclasses decide whether descendants react.
        /// </summary>
        public void SendChangeMessage(string name)
        {
            ChangeMessage message = new ChangeMessage(this, TypeMessage.ChangeValue, name);
            SendMessage(message);

            if (container != null)
            {
                foreach (Element temp in container)
                {
                    temp.ChangeMessageInformContainerItems(message);
                }
            }
        }


        /// <summary>
        /// Setting the source to `originalSource` makes `SendMessage` skip that element among the
        /// owners, so the element that caused the change is not told about it again.
        /// </summary>
        public void SendChangeMessage(string name, Element originalSource)
        {
            ChangeMessage message = new ChangeMessage(this, TypeMessage.ChangeValue, name);
            message.source = originalSource;
            SendMessage(message);

            if (container != null)
            {
                foreach (Element temp in container)
                {
                    temp.ChangeMessageInformContainerItems(message);
                }
            }
        }

        public virtual void ChangeMessageInformContainerItems(ChangeMessage message)
        {
            if (container != null)
            {
                foreach(Element temp in container)
                {
                    temp.ChangeMessageInformContainerItems(message);
                }
            }
        }

        /// <summary>
        /// Does nothing here; `ElementDataItems` overrides it to send a value change with no name
        /// from the given element.
        /// </summary>
        public virtual void SendChangeMessageUpdate(Element item)
        {
        }


        public void SendChangeMessageUpdate()
        {
            SendChangeMessageUpdate(this);
        }


        public void AddDirectMessageListener(ChangeMessageEventHandler receiverFunction, TypeMessageFilter messageFilter, StringContainer messageFilterList)
        {
            if (directChangeMessageListener == null)
            {
                directChangeMessageListener = new ChangeMessageListener();
            }

            directChangeMessageListener.Add(receiverFunction, messageFilter, messageFilterList, null);
        }

        public void RemoveDirectMessageListener(ChangeMessageEventHandler receiverFunction)
        {
            if (directChangeMessageListener != null)
            {
                directChangeMessageListener.Remove(receiverFunction);
            }
        }





        /// <summary>
        /// Registers the three built-in descriptor names that the base `GetDataItemStringObject`
        /// answers: "xmlName", "name" and "toString".
        /// </summary>
        public static void FillDataItemDiscriptorListStatic(DataItemDiscriptorList list, bool onlyDefault)
        {
            list.AddItem("xmlName");
            list.AddItem("name");
            list.AddItem("toString");
        }





        /// <summary>
        /// Adds this element's built-in names only when `deep` is between 1 and `deepMax` and
        /// `onlyDefault` is false. It recurses into children with `deep` reduced by one while
        /// `deep` is above 1. For example, `deep` 2 and `deepMax` 2 list this element and its
        /// direct children, but no grandchildren.
        /// </summary>
        public virtual void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            if (deep <= deepMax && deep > 0 && !onlyDefault)
            {
                list.AddItem("xmlName");
                list.AddItem("name");
                list.AddItem("toString");
            }

            if (deep > 1)
            {
                if (container != null)
                {
                    foreach (Element el in container)
                    {
                        el.FillDataItemDiscriptorList(list, onlyDefault, deep - 1, deepMax);
                    }
                }
            }
        }






        /// <summary>
        /// Returns null when no element in the subtree answers the descriptor or when the answer's
        /// status is Invalid.
        /// </summary>
        public string GetDataItemString(string s)
        {
            DataItemDiscriptor discriptor = new DataItemDiscriptor(s);

            StringObject stringObject = GetDataItemStringObject(discriptor);

            if (stringObject != null && stringObject.status != TypeStringObjcetState.Invalid)
                return (stringObject.text);
            return (null);
        }





        public StringObject GetDataItemStringObject(string s)
        {
            DataItemDiscriptor discriptor = new DataItemDiscriptor(s);

            return(GetDataItemStringObject(discriptor));
        }


        /// <summary>
        /// Answers the built-in names from this element. Any other name is searched depth-first
        /// through the children, and the first non-null answer wins.
        /// </summary>
        public virtual StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            StringObject stringObject = null;

            if (discriptor == null)
                return (null);

            switch (discriptor.Name)
            {
                case "name":

                    return (new StringObject (Name));


                case "xmlName":

                    return (new StringObject(xmlName));

                case "toString":

                    return (new StringObject(ToString()));
            }

            if (container != null)
            {
                for (int i = 0; i < Count; i++)
                {
                    Element element = GetElement(i);

                    if (element != null)
                    {
                       stringObject = element.GetDataItemStringObject(discriptor);
                       if (stringObject != null)
                           break;
                    }
                }
            }

            return (stringObject);
        }


        public virtual void SetInvalid()
        {
            if (container != null && container.Count > 0)
            {
                foreach (Element temp in container)
                {
                    temp.SetInvalid();
                }
            }
        }



        public int Add(Element item)
        {
            return(Add(item, TypeMessageFilter.All, null));
        }

        public int Add(Element item, TypeMessageFilter messageFilter)
        {
            return (Add(item, messageFilter, null));
        }


        /// <summary>
        /// Links both directions: the item joins this element's children, and this element joins
        /// the item's owners together with the message filter that decides which of the item's
        /// messages reach this element. Returns the item's index, or -1 for a null item. An item
        /// already in the list keeps its position and triggers no messages.
        /// </summary>
        public virtual int Add(Element item, TypeMessageFilter messageFilter, StringContainer changeMessageFilter)
        {
            if (item == null)
                return (-1);

            if (container == null)
                container = new List<Element>();

            int indexOf = container.IndexOf(item);
            if (indexOf < 0)
            {
                container.Add(item);
                item.AddToContainer(this, messageFilter, changeMessageFilter);
                indexOf = container.Count - 1;
                // The add notice is sent from this container, so it reaches this container's
                // listeners and owners, not the item's.
                ChangeMessage message = new ChangeMessage(item, TypeMessage.AddElement);
                SendMessage(message);
                if (generateToStringMessageWithCountChange)
                {
                    message = new ChangeMessage(this, TypeMessage.ChangeValue, "toString");
                    SendMessage(message);
                }

                if (SendChangeMessageUpdateWithAdd == true)
                {
                    item.SendChangeMessageUpdate(); 
                }
            }

            return (indexOf);
        }

        public int AddAt(int pos, Element item)
        {
            return(Add(item, TypeMessageFilter.All));
        }



        /// <summary>
        /// Expects the owner list to exist; `AddToContainer` creates it before calling, and
        /// `DeleteFromContainer` returns early when it is missing.
        /// </summary>
        public UserItem GetUserItemByUser(Element item)
        {
            foreach (UserItem userItem in user)
            {
                if (userItem.user == item)
                    return(userItem);
            }

            return(null);
        }




        /// <summary>
        /// Called on the child by `Add`; a second registration of the same owner is ignored, so the
        /// first filter stays in force.
        /// </summary>
        public void AddToContainer(Element item, TypeMessageFilter messageFilter, StringContainer changeMessageFilter)
        {
            if (user == null)
                user = new List<UserItem>();

            if (GetUserItemByUser(item) == null)
                user.Add(new UserItem(item, messageFilter, changeMessageFilter));
        }




        public int Delete(Element item)
        {
            return (Delete(item, true, false));
        }


        /// <summary>
        /// Unlinks the item from this container before removing it from the list. If this was the
        /// item's last owner, `DeleteFromContainer` also empties and destroys the item. With
        /// `flagSendMessage` false no messages are sent at all; `blockToStringMessage` only
        /// suppresses the extra "toString" notice.
        /// </summary>
        public virtual int Delete(Element item, bool flagSendMessage, bool blockToStringMessage)
        {
            if (container == null)
                return(-1);

            int index = container.IndexOf(item);

            if (index != -1)
            {
                item.DeleteFromContainer(this);
                container.Remove(item);
            }

            if (flagSendMessage)
            {
                SendMessage(new ChangeMessage(item, TypeMessage.RemoveElement));

                if (generateToStringMessageWithCountChange && blockToStringMessage == false)
                {
                    SendMessage(new ChangeMessage(this, TypeMessage.ChangeValue, "toString"));
                }

                if (SendChangeMessageUpdateWithAdd == true)
                {
                    item.SendChangeMessageUpdate(this); 
                }
            }
            
            return (index);
        }



        /// <summary>
        /// Called on the child with the container it is leaving. When no owner remains, the element
        /// deletes its own children (which can cascade down to children that had no other owner),
        /// announces its removal and calls `Destructor`.
        /// </summary>
        public void DeleteFromContainer(Element item)
        {
            if (user == null)
                return;

            UserItem userItem = GetUserItemByUser(item);

            if (item != null)
            {
                user.Remove(userItem);
            }

            if (user.Count == 0)
            {
                ClearContainer();
                SendMessage(new ChangeMessage(this, TypeMessage.RemoveElement));
                Destructor();
            }
        }



        /// <summary>
        /// Sends a single ClearContainer notice, then deletes the children without per-item
        /// messages and finishes with at most one "toString" notice. Deleting from the last index
        /// down keeps the indices still to be visited valid as entries are removed. An exception
        /// during a delete ends the loop, leaving the remaining children in place and skipping the
        /// final notice.
        /// </summary>
        public virtual void ClearContainer()
        {
            if (container == null || container.Count == 0)
                return;

            SendMessage(new ChangeMessage(this, TypeMessage.ClearContainer));

            for (int i = container.Count - 1; i >= 0; i--)
            {
                try
                {
                    Element element = container[i];

                    if (clearWithoutMessage == true)
                    {
                        Delete(element, false, false);
                    }
                    else
                    {
                        Delete(element, false, true);
                    }
                }
                catch
                {
                    return;
                }
            }

            if (generateToStringMessageWithCountChange)
            {
                SendMessage(new ChangeMessage(this, TypeMessage.ChangeValue, "toString"));
            }
        }


        /// <summary>
        /// Unlike `ClearContainer`, each child is removed from all of its owners, not just this
        /// one. This container drops it silently, while the child's other owners send their usual
        /// removal messages.
        /// </summary>
        public virtual void DestroyContainer()
        {
            if (container == null || container.Count == 0)
                return;

            SendMessage(new ChangeMessage (this, TypeMessage.ClearContainer));

            for (int i = container.Count - 1; i >= 0; i--)
            {
                try
                {
                    Element element = container[i];

                    if (clearWithoutMessage == true)
                    {
                        element.Destroy (true, this);
                    }
                    else
                    {
                        element.Destroy (false, this);
                    }
                }
                catch
                {
                    return;
                }
            }

            if (generateToStringMessageWithCountChange)
            {
                SendMessage(new ChangeMessage (this, TypeMessage.ChangeValue, "toString"));
            }

        }


        /// <summary>
        /// Removes this element from every owner, walking backward because each `Delete` removes an
        /// entry from `user` through `DeleteFromContainer`. When the last owner lets go, this
        /// element clears its own children and calls `Destructor`.
        /// </summary>
        public void Destroy()
        {
            if (user != null)
            {
                for (int i = user.Count - 1; i >= 0; i--)
                {
                    Element userElement = user[i].user;
                    
                    userElement.Delete(this); 
                }
            }
        }

        /// <summary>
        /// The owner named by `sourceContainer` drops this element without messages, since that
        /// owner is already announcing the clear itself; every other owner sends its normal removal
        /// message.
        /// </summary>
        public void Destroy(bool blockToStringMessage, Element sourceContainer)
        {
            if (user != null)
            {
                for (int i = user.Count - 1; i >= 0; i--)
                {
                    Element userElement = user[i].user;

                    if (userElement == sourceContainer)
                        userElement.Delete(this, false, blockToStringMessage);
                    else
                        userElement.Delete(this, true, blockToStringMessage);
                }
            }
        }


        /// <summary>
        /// Moves this element's children to `item` first, so they still have an owner when this
        /// element loses its last owner and clears its own child list. Then, for each owner, this
        /// element is swapped out for `item`. It expects this element to have an owner list.
        /// </summary>
        public void ReplaceBy(Element item)
        {
            if (container != null)
            {
                foreach (Element temp in container)
                {
                    item.Add(temp);
                }
            }

            for (int i = user.Count - 1; i >= 0; i--)
            {
                Element userElement = user[i].user;

                userElement.Delete(this);
                userElement.Add(item);
            }
        }



        public bool Contains(Element element)
        {
            if (container != null)
                return (container.Contains(element));
            else
                return false;
        }



        public virtual Element MakeClone()
        {
            return(null);
        }





        [Browsable(false)]
        public int Count
        {
            get
            {
                if (container != null)
                {
                    return (container.Count);
                }
                else
                {
                    return (0);
                }
            }
        }



        public int GetIndexOfElement(Element element)
        {
            if (container != null)
                return(container.IndexOf(element));

            return (-1);
        }



        /// <summary>
        /// Checks only the upper bound, so the index must not be negative; the indexer is the form
        /// that tolerates any index.
        /// </summary>
        public Element GetElement(int index)
        {
            if (container != null && index < container.Count)
            {
                return (container[index]);

            }

            return (null);
        }


        /// <summary>
        /// Returns the first child whose XML name matches, ignoring case; any exception during the
        /// search gives null.
        /// </summary>
        public Element GetElementByXmlName(string searchXmlName)
        {
            if (container == null)
                return (null);

            try
            {
                for (int i = 0; i < Count; i++)
                {
                    Element element = container[i];

                    if (string.Compare(searchXmlName, element.xmlName, true) == 0)
                    {
                        return (element);
                    }
                }
                return (null);
            }
            catch
            {
                return (null);
            }
        }


        /// <summary>
        /// Returns the child that is the index-th match (0-based) of the XML name, ignoring case.
        /// The index is also checked against the total child count, so asking for match 3 among 2
        /// children returns null immediately.
        /// </summary>
        public Element GetElementByXmlName(string searchXmlName, int index)
        {
            if (container == null)
                return (null);

            if (index < 0 || index >= container.Count)
                return (null);

            int j = 0;
            for (int i = 0; i < container.Count; i++)
            {
                if (string.Compare(searchXmlName, container[i].XmlName, true) == 0)
                {
                    if (j == index)
                    return (container[i]);
                    j++;
                }
            }

            return (null);
        }



        /// <summary>
        /// Depth-first search through the subtree; the element itself counts as a match.
        /// </summary>
        public bool IsThisOrChild(Element element)
        {
            if (element == this)
                return true;

            if (container == null)
                return false;

            for (int i = 0; i < container.Count; i++)
            {
                Element container1 = container[i];

                if (container1.IsThisOrChild(element))
                    return true;
            }


            return false;
        }






        [Browsable(false)]
        public int UserCount
        {
            get
            {
                if (user != null)
                {
                    return (user.Count);
                }
                else
                {
                    return (0);
                }
            }
        }


        public Element UserGetElement(int index)
        {
            if (user != null && index < user.Count)
            {
                return (user[index].user);
            }

            return (null);
        }



        public Element UserGetElementByXmlName(string searchXmlName)
        {
            if (user != null)
            {
                foreach (UserItem temp in user)
                {
                    if (string.Compare(searchXmlName, temp.user.xmlName, true) == 0)
                    {
                        return (temp.user);
                    }
                }
            }

            return (null);
        }


        /// <summary>
        /// Returns the index-th owner (0-based) with the given XML name, ignoring case; it expects
        /// the owner list to exist.
        /// </summary>
        public Element UserGetElementByXmlName(string searchXmlName, int index)
        {
            int j = 0;
            foreach (UserItem temp in user)
            {
                if (string.Compare(searchXmlName, temp.user.xmlName, true) == 0)
                {
                    if (j == index)
                        return (temp.user);
                    j++;
                }
            }

            return (null);
        }




        public bool UserContains(Element element)
        {
            if (user == null)
                return (false);

            foreach (UserItem temp in user)
            {
                if (element == temp.user)
                {
                    return (true);
                }
            }

            return(false);
        }


        public virtual System.Windows.Forms.Control GetUserControl()
        {
            return(null);
        }



        /// <summary>
        /// For example, an element with two children and one owner gives "Container: 2, User: 1".
        /// </summary>
        public override string ToString()
        {
            return ("Container: " + (Count.ToString()) + ", User: " + (UserCount.ToString()));
        }



        public virtual string GetImageKey(string controlTyp, bool isExpanded)
        {
            return(ImageKeyProvider.GetKey (controlTyp, xmlName, null, isExpanded));
        }


        public virtual void FillReportData(ReportData reportData)
        {
            if (container != null)
            {
                foreach (Element temp in container)
                {
                    temp.FillReportData(reportData);
                }
            }
        }

        public virtual bool WriteCheckAttributeXmlExisting()
        {
            return (false);
        }





        /// <summary>
        /// Writes nothing when there are no attributes to write and no children. Children with a
        /// valid guid are written only as "Link" entries inside one "Links" block, unless
        /// `storeContainerInXml` is set. Every other child is then written in full, nested inside
        /// this element's start and end tags.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            bool flagLinkElement = false;


            // `WriteCheckAttributeXmlExisting` is true here only in subclasses that have something
            // to write as attributes, such as valid data items in `ElementDataItems`.
            if (WriteCheckAttributeXmlExisting() == false)
            {
                if (container == null || container.Count == 0)
                {
                    return;
                }
            }
                
            writer.Xml.WriteStartElement(xmlName);

            WriteAttributeXml(writer);

            if (container != null && container.Count != 0)
            {
                foreach (Element temp in container)
                {
                    if (temp != null)
                    {
                        if (!storeContainerInXml && temp.guid != null && temp.guid.Valid)
                        {
                            if (!flagLinkElement)
                            {
                                flagLinkElement = true;
                                writer.Xml.WriteStartElement("Links");
                            }

                            writer.Xml.WriteStartElement("Link");
                            writer.Xml.WriteAttributeString("guid", temp.guid.Text);
                            writer.Xml.WriteEndElement();
                        }
                    }
                }

                if (flagLinkElement)
                {
                    writer.Xml.WriteEndElement();
                }

                foreach (Element temp in container)
                {
                    if (temp != null)
                    {
                        if (storeContainerInXml || temp.guid == null || !temp.guid.Valid)
                        {
                            temp.WriteXml(writer);
                        }
                    }
                }
            }

            writer.Xml.WriteEndElement();
        }



        public virtual int WriteAttributeXml(XmlWriter writer)
        {
            return(0);
        }




        /// <summary>
        /// Expects the reader to be positioned on this element's start tag. After reading the
        /// attributes, it reads node by node until the end tag carrying this element's XML name,
        /// passing "Links" blocks to `ReadLinks` and any other child element to `ReadXmlElement`.
        /// Each child's own `ReadXml` consumes its subtree, so a child's end tag does not end this
        /// loop. An empty element has no content to read, and it returns true in every case.
        /// </summary>
        public virtual bool ReadXml(XmlReader reader)
        {
            bool flagEnd = false;

            ReadAttributeXml(reader);

            flagEnd = reader.Xml.IsEmptyElement;

            while (!flagEnd)
            {
                flagEnd = !reader.Xml.Read();
                if (!flagEnd)
                {
                    switch (reader.Xml.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            if (reader.Xml.Name == "Links")
                            {
                                ReadLinks(reader);
                            }
                            else
                            {
                                ReadXmlElement(reader);
                            }
                            break;

                        case System.Xml.XmlNodeType.Text:
                            ReadTextXml(reader);
                            // `ReadTextXml` may leave the reader on this element's end tag;
                            // checking here ends the loop without another `Read` that would move
                            // past it.
                            if (reader.Xml.NodeType == System.Xml.XmlNodeType.EndElement)
                            {
                                if (reader.Xml.Name == xmlName)
                                {
                                    flagEnd = true;
                                }
                            }
                            break;

                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Xml.Name == xmlName)
                            {
                                flagEnd = true;

                                ReadElementEnd();
                            }
                            break;

                        case System.Xml.XmlNodeType.Attribute:
                            break;
                    }
                }
            }

            return true;
        } // ReadXml




        public virtual void ReadAttributeXml(XmlReader reader)
        {
        }

        public virtual void ReadTextXml(XmlReader reader)
        {

        }



        /// <summary>
        /// Records each link guid together with this element in the `GuidConnectionContainer`
        /// carried in `reader.tag`; without that container the links are read but ignored. The loop
        /// stops at the end of "Links" or of a "Link" that has an end tag.
        /// </summary>
        protected void ReadLinks(XmlReader reader)
        {
            bool flagEnd = false;

            flagEnd = reader.Xml.IsEmptyElement;

            while (!flagEnd)
            {
                flagEnd = !reader.Xml.Read();
                if (!flagEnd)
                {
                    switch (reader.Xml.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            if (reader.Xml.Name == "Link")
                            {
                                GuidConnectionContainer guidConnectionContainer = (reader.tag as GuidConnectionContainer);

                                if (guidConnectionContainer != null)
                                {
                                    string guid = null;

                                    if (reader.Xml.ReadAttrString("guid", ref guid) == true)
                                    {
                                        guidConnectionContainer.Add (this, guid);
                                    }
                                }
                            }
                            break;

                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Xml.Name == "Links" || reader.Xml.Name == "Link")
                            {
                                flagEnd = true;
                            }
                            break;
                    }
                }
            }
        }




        /// <summary>
        /// By default `GetContainerElement` only finds an existing child by XML name, so unknown
        /// elements are skipped unless a subclass creates them. A child that was read and has a
        /// valid guid is registered with the guid connection container so that links can refer to
        /// it.
        /// </summary>
        public virtual void ReadXmlElement(XmlReader reader)
        {
            Element element = GetContainerElement(reader.Xml.Name, false, false);

            if (element != null)
            {
                element.ReadXml(reader);

                if (container == null || container.Contains(element) == false)
                {
                    Add(element);
                }

                if (element.guid != null && element.guid.Valid)
                {
                    GuidConnectionContainer guidConnectionContainer = (reader.tag as GuidConnectionContainer);

                    if (guidConnectionContainer != null)
                    {
                        guidConnectionContainer.Add(element);
                    }
                }
            }
        }

        public virtual void ReadElementEnd()
        {
        }
        public virtual Element GetContainerElement(string xmlName, bool autoTitel, bool makeGuid)
        {
            return(GetElementByXmlName (xmlName));
        }

        public virtual void GetDaliItem (DaliItem daliItem)
        {
            return;
        }



        /// <summary>
        /// Returns true only when the scan manager asks to scan items solely when invalid and the
        /// data item it names is already valid. A name not found among `dataItems` gives false.
        /// </summary>
        public bool CheckScanOnlyIfInvalid(ScanManager_Base scanManager, List<ValidBase> dataItems)
        {

            if (scanManager != null)
            {
                if (scanManager.GetItemScanOnlyIfInvalid() == true)
                {
                    string scanName = scanManager.GetItemName();

                    foreach (ValidBase dataItem in dataItems)
                    {
                        if (dataItem.Name.CompareTo(scanName) == 0)
                        {
                            if (dataItem.Valid == true)
                            {
                                return(true);
                            }

                            return (false);
                        }
                    }
                }
            }

            return (false);
        }


        public virtual TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            return (TypeQueryDataItemResult.Ok);
        }

        // return  -- false wenn die operation nicht als erfolgreich gewertet wird
        public virtual bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            return (false);
        }


        public virtual DataItemDiscriptorList GetSendDiscriptorList (DataItemDiscriptorList list, bool flagReset)
        {
            return (null);
        }


        public virtual bool AddSendSequence(DaliCommunication.DaliSequenceContainer daliSequenceContainer, bool flagReplacePortAddress, byte replacePort, byte replaceAddress)
        {
            return (false);
        }


        /// <summary>
        /// Passes the same range to every child by reference, so the children together widen or
        /// fill one shared `ValueRange`.
        /// </summary>
        public virtual void CaptureValueRange(string name, ref ValueRange valueRange)
        {
            if (container != null)
            {
                for (int i = 0; i < Count; i++)
                {
                    container[i].CaptureValueRange(name, ref valueRange);
                }
            }
        }
    }
    #endregion  Element - Klasse
    //*
    //***********************************************************
    //***********************************************************
    //*
    //* ElementDataItems - Klasse

    #region ElementDataItems - Klasse

    public class ElementDataItems : Element
    {
        /// <summary>
        /// Named values of this element, used for descriptor lookup, XML attributes and change
        /// updates.
        /// </summary>
        protected List<ValidBase> dataItems = new List<ValidBase>();



        /// <summary>
        /// The name match is exact and case-sensitive; the first item with that name is returned.
        /// </summary>
        public ValidBase GetParameterByName(string name)
        {
            foreach (ValidBase dataItem in dataItems)
            {
                if (dataItem.Name.CompareTo(name) == 0)
                {
                    return (dataItem);
                }
            }

            return(null);
        }


        /// <summary>
        /// Own data items take precedence over the built-in names and children handled by the base
        /// class.
        /// </summary>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            foreach (ValidBase dataItem in dataItems)
            {
                if (dataItem.Name.CompareTo(discriptor.Name) == 0)
                {
                    return (dataItem.ToStringObject(discriptor));
                }
            }

            return (base.GetDataItemStringObject(discriptor));
        }


        /// <summary>
        /// Sends a value change with no name from `item`. With the owner filters in `SendMessage`,
        /// a null name passes every filter that lets value changes through.
        /// </summary>
        public override void SendChangeMessageUpdate(Element item)
        {
            item.SendChangeMessage(null);
        }




        /// <summary>
        /// True as soon as any data item is valid, which makes `WriteXml` write this element even
        /// when it has no children.
        /// </summary>
        public override bool WriteCheckAttributeXmlExisting()
        {
            foreach (ValidBase dataItem in dataItems)
            {
                if (dataItem.Valid == true)
                    return (true);
            }

            return (false);
        }


        /// <summary>
        /// Returns how many data items reported that they wrote themselves.
        /// </summary>
        public override int WriteAttributeXml(XmlWriter writer)
        {
            int count = 0;

            foreach (ValidBase dataItem in dataItems)
            {
                if (dataItem.WriteXml (writer) == true)
                {
                    count++;
                }
            }

            return (count);
        }



        /// <summary>
        /// Each data item reads its own value from the current element's attributes, in list order.
        /// </summary>
        public override void ReadAttributeXml(XmlReader reader)
        {
            foreach (ValidBase dataItem in dataItems)
            {
                dataItem.ReadXml (reader);
            }
        }
    }

    #endregion  ElementDataItems - Klasse
}
