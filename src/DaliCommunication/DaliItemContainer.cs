/*
 * Keeps a bounded, switchable record of DaliItem elements and exposes them through the shared
 * descriptor and string-object interface of Element. AddDaliItem appends items only while
 * recordEnabled is true. When MaxNumberItems is non-zero and the container is full, it drops the
 * oldest item first and counts each drop in StartIndex, which ClearContainer resets. A static
 * descriptor list holding only "recordEnabled" is created by the first instance and shared by all
 * later ones. FillDataItemDiscriptorList adds that list and DaliItem's list depending on the
 * requested depth.
 */
using System;
using Common;


namespace DaliCommunication
{
        public class DaliItemContainer : Element
        {

                /// <summary>
                /// Gates AddDaliItem: while false, added items are discarded. The constructor sets
                /// it true, and it is read through the "recordEnabled" descriptor.
                /// </summary>
                public ValidBool recordEnabled = null;

                /// <summary>
                /// Upper bound on stored items; 0 means no limit, because AddDaliItem then never
                /// trims.
                /// </summary>
                private int maxNumber = 0;
                /// <summary>
                /// Number of oldest items dropped from the front since the last ClearContainer.
                /// </summary>
                private int startIndex = 0;

                public DaliUnit_Base DaliUnit 
                { 
                        get 
                        { 
                                // Walks the user entries in order and returns the first whose user
                                // is a DaliUnit_Base; returns null when user is null or nothing
                                // matches.
                                DaliUnit_Base daliUnit = null;
                                if (this.user != null)
                                {
                                        foreach (UserItem u in this.user)
                                        {
                                                daliUnit = u.user as DaliUnit_Base;
                                                if (daliUnit != null)
                                                {
                                                        break;
                                                }
                                        }
                                }
                                return daliUnit; 
                        } 
                }

                public int MaxNumberItems
                {
                        get 
                        {
                                return this.maxNumber;
                        }
                        set
                        {
                                this.maxNumber = value;
                        }
                }

                public int StartIndex
                {
                        get
                        {
                                return this.startIndex;
                        }
                }


                public DaliItemContainer()
                {
                        // The static list is built only by the first instance, so every later
                        // instance binds its ValidBool to the same shared descriptor.
                        if (dataItemList == null)
                        {
                                dataItemList = new DataItemDiscriptorList();
                                dataItemList.list.Add( new DataItemDiscriptor( "recordEnabled" ) );
                        }

                        this.xmlName = "DaliItemContainer";
                        this.name = "DaliItems";
                        this.isClearable = true;
                        this.isOnlyContainer = true;
                        this.clearWithoutMessage = true;

                        this.recordEnabled = new ValidBool( dataItemList.GetDataItemByName( "recordEnabled" ), this );
                        this.recordEnabled.ValidWert = true;
                }

                public static void FillDataItemDiscriptorListStatic( DataItemDiscriptorList list, bool onlyDefault )
                {
                        DaliItem.FillDataItemDiscriptorListStatic( list, onlyDefault );
                }


                public override void FillDataItemDiscriptorList(DataItemDiscriptorList  list, bool onlyDefault, int deep, int deepMax)
                {
                        // Own descriptor at levels 1..deepMax, DaliItem descriptors one level
                        // down. For example, deep 1/deepMax 1 adds only the own list, deep
                        // 2/deepMax 2 adds both, and deep 3/deepMax 2 adds only DaliItem's.
                        if (deep <= deepMax && deep > 0)
                        {
                                list.AddList( dataItemList );
                        }
                        if (deep > 1 && deep - 1 <= deepMax)
                        {
                                //--Fill all diskriptors for item in container. Container items are DaliItems
                                DaliItem.InitClass();
                                list.AddList(DaliItem.dataItemList);            
                        }
                }

                public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
                {
                        string s = discriptor.Name;

                        // Only "recordEnabled" is answered here; every other name goes to the base
                        // class.
                        switch( s )
                        {
                                case "recordEnabled":
                                        return this.recordEnabled.ToStringObject();
                        }

                        return base.GetDataItemStringObject( discriptor );
                }

                public override void ClearContainer()
                {
                        // Reset before the base clear so the drop count starts again from zero for
                        // the emptied container.
                        this.startIndex = 0;
                        base.ClearContainer();
                }

                public void AddDaliItem(DaliItem daliItem)
                {
                        // With recording off the item is silently ignored, and neither the
                        // container nor startIndex changes.
                        if (recordEnabled.Wert)
                        {
                                // Trims at most one item per call. With maxNumber 3 and 3 stored
                                // items, startIndex goes up by 1, item 0 is removed and the new
                                // item brings the count back to 3.
                                if (maxNumber != 0 && container != null && maxNumber <= container.Count)
                                {
                                        startIndex += 1;
                                        Element e = container[0];
                                        container.RemoveAt(0);
                                }

                                Add(daliItem, TypeMessageFilter.Nothing);
                        }
                }

                /// <summary>
                /// Shared by all instances; created lazily by the first constructor call.
                /// </summary>
                private static DataItemDiscriptorList dataItemList = null;
        }
    }
