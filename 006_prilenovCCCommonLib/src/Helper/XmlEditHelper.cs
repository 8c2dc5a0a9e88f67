/*
 * Moves XML between a document and a C1FlexGrid tree, one grid row per node. GetXMLData fills the
 * rows depth first, with attributes before child nodes. CheckXMLData walks a document in the same
 * order to test whether the rows still match it. ConstructXMLData writes the row values back: it
 * clones nodes for extra row blocks and removes nodes that have no row. All three skip comments
 * and the filtered attributes in exactly the same way, which keeps row indexes and nodes aligned.
 * Grid columns: 1 holds the node name, 2 the shown value, 3 the leaf flag, 4 an edit code, 5 a
 * hidden value and 6 the parent name.
 */
using System;
using System.Xml;
using C1.Win.C1FlexGrid;

namespace prileno.vCCCommonLib.Helper
{
    public class XmlEditHelper
    {
        /// <summary>
        /// Attributes whose names start with these prefixes get no grid row. They also do not count
        /// when CheckAttributes decides whether a node has attributes. A plain "xmlns" attribute,
        /// with no colon, does not match either prefix.
        /// </summary>
        private static string[] ATTRVARBEG = { "xmlns:" , "xsi:" };
        /// <summary>
        /// Joins the parent name and the node name into the style key that GetInsertValue looks up,
        /// for example "Server%%%Mode".
        /// </summary>
        public static string PARENTCHILDDELIMITER = "%%%";
        /// <summary>
        /// Shown in column 2 for special entries in mode 0. In the other modes except 2, it is
        /// passed as the replacement text to ReplacePassword.
        /// </summary>
        public static string PASSWORDEXCHANGE = "*************";
        
        /*BOOLEAN Field get read to teh string array known as the arguemnt booleanArray.MOdule name is read to the array specialEntries*/
        public static void GetXMLData(C1FlexGrid grid, XmlNode node, int level, string[] booleanArray, string[] specialEntries, int[] specEntriesModes, string[] groupBoxNames)
        {
            // Skipped nodes return before a row is added. The other two walkers skip the same
            // nodes, so they consume the same rows.
            if (node.NodeType == XmlNodeType.Comment)
                return;
            if (node.NodeType == XmlNodeType.Attribute && InAttrColl(node))
                return;
            
            // Rows.Add appends at the end, so the old count is the index of the new row.
            int newRow = grid.Rows.Count;
            grid.Rows.Add();
            grid.Rows[newRow].IsNode = true;
            // The outline level set here is read back by ConstructXMLData to find where subtrees
            // begin and end.
            grid.Rows[newRow].Node.Level = level;
            grid[newRow, 1] = node.Name;
            if (level != 0)
                grid[newRow, 6] = GetParentNodeName(node);
            bool attributesPresent = CheckAttributes(node.Attributes);

            // A node whose text equals its markup has no child elements, for example
            // <Port>80</Port> or an attribute. With no counted attributes it becomes an editable
            // leaf row. <Srv><Port>80</Port></Srv> differs and becomes a branch row.
            if (node.InnerText == node.InnerXml && !attributesPresent)
            {
                grid.SetCellStyle(newRow, 1, grid.Styles.Fixed);
                grid.SetCellStyle(newRow, 2, grid.Styles["Data"]);
                // Column 3 marks the row as a leaf. ConstructXMLData reads this flag to decide
                // whether to write text or to descend into the node.
                grid[newRow, 3] = true;
                if (Array.IndexOf<string>(booleanArray, node.Name) > -1)
                {
                    // Column 4 gets code 3 for boolean rows, 4 for group-box rows, 2 for plain
                    // rows and 6 for special rows.
                    grid[newRow, 4] = 3;
                    // Convert.ToBoolean accepts only "True" or "False", ignoring case. Other text
                    // throws a FormatException.
                    grid[newRow, 2] = Convert.ToBoolean(node.InnerText);
                }
                else if (Array.IndexOf<string>(groupBoxNames, node.Name) > -1)
                {
                    grid[newRow, 4] = 4;
                    grid[newRow, 2] = node.InnerText;
                }
                else
                {
                    // Defaults for a plain entry: the value goes in column 2, with edit code 2.
                    int valCol = 2, gridCellEditMask = 2;

                    int index = Array.IndexOf<string>(specialEntries, node.Name);
                    if (index > -1)
                    {
                        // specEntriesModes runs parallel to specialEntries, so the same index
                        // picks this entry's mode. Column 2 gets the text GetSpecialString
                        // returns. The raw text goes in column 5, and the edit code becomes 6.
                        grid[newRow, 2] = GetSpecialString(node.InnerText, specEntriesModes[index]);
                        valCol = 5;
                        gridCellEditMask = 3 + 3;
                    }
                    grid[newRow, valCol] = node.InnerText;
                    grid[newRow, 4] = gridCellEditMask;
                }
            }
            // If the node has a child element named Name, its text is stored as the row's
            // UserData.
            XmlNode nameNode = node.SelectSingleNode("Name");
            if (nameNode != null)
                grid.Rows[newRow].UserData = nameNode.InnerText;
            
            // Branch rows cannot be edited, and column 3 is set to false. Levels 0 and 1 share one
            // style, levels 3 to 5 share another, and deeper levels keep the default style.
            if (node.InnerText != node.InnerXml || attributesPresent)
            {
                grid[newRow, 3] = false;
                grid.Rows[newRow].AllowEditing = false;
                switch (level)
                {
                    case 0:
                        grid.SetCellStyle(newRow, 1, grid.Styles[CellStyleEnum.Subtotal0]);
                        grid.SetCellStyle(newRow, 2, grid.Styles[CellStyleEnum.Subtotal0]);
                        break;
                    case 1:
                        grid.SetCellStyle(newRow, 1, grid.Styles[CellStyleEnum.Subtotal0]);
                        grid.SetCellStyle(newRow, 2, grid.Styles[CellStyleEnum.Subtotal0]);
                        break;
                    case 2:
                        grid.SetCellStyle(newRow, 1, grid.Styles[CellStyleEnum.GrandTotal]);
                        grid.SetCellStyle(newRow, 2, grid.Styles[CellStyleEnum.GrandTotal]);
                        break;
                    case 3:
                        grid.SetCellStyle(newRow, 1, grid.Styles.Frozen);
                        grid.SetCellStyle(newRow, 2, grid.Styles.Frozen);
                        break;
                    case 4:
                        grid.SetCellStyle(newRow, 1, grid.Styles.Frozen);
                        grid.SetCellStyle(newRow, 2, grid.Styles.Frozen);
                        break;
                    case 5:
                        grid.SetCellStyle(newRow, 1, grid.Styles.Frozen);
                        grid.SetCellStyle(newRow, 2, grid.Styles.Frozen);
                        break;
                }
                //Recursive Calls siblings and children
                if (node.Attributes != null)
                    foreach (XmlNode childnode in node.Attributes)
                        GetXMLData(grid, childnode, level + 1, booleanArray, specialEntries, specEntriesModes, groupBoxNames);
                // Attributes are walked before child nodes, each one level deeper. CheckXMLData
                // and ConstructXMLData use the same order.
                if (node.ChildNodes != null)
                    foreach (XmlNode childnode in node.ChildNodes)
                        GetXMLData(grid, childnode, level + 1, booleanArray, specialEntries, specEntriesModes, groupBoxNames);
            }
        }

        /// <summary>
        /// Returns the row after the last one this node covers, or -1 at the first mismatch: the
        /// rows run out, a row name differs from the node name, or a leaf's text differs from its
        /// grid value. Example: a leaf that matches at row 4 returns 5.
        /// </summary>
        public static int CheckXMLData(C1FlexGrid grid, int startRow, XmlNode node, string[] booleanArray, string[] specialEntries, string[] groupBoxNames)
        {
            // Skipped nodes use no row, so the same row is handed on unchanged.
            if (node.NodeType == XmlNodeType.Comment)
                return startRow;
            if (node.NodeType == XmlNodeType.Attribute && InAttrColl(node))
                return startRow;

            if (startRow == grid.Rows.Count)
                return -1;
            if (grid[startRow, 1].ToString() != node.Name)
                return -1;

            // startRow now points at the first row below this node. Its own row is startRow - 1.
            startRow++;//lower row...
            bool attributesPresent = CheckAttributes(node.Attributes);
          
            if (node.InnerText == node.InnerXml && !attributesPresent)
            {
                // The grid value goes through GetInsertValue, the same conversion used when
                // writing back. Boolean values are lowercased, and group-box values are mapped
                // through the DataMap.
                if(!node.InnerText.Equals(GetInsertValue(grid,startRow-1,specialEntries,booleanArray,groupBoxNames)))
                   return -1; //alert change...
            }
                          
            if (node.InnerText != node.InnerXml || attributesPresent)
            {
                if (node.Attributes != null)
                    foreach (XmlNode childnode in node.Attributes)
                    {
                        // Each child's returned row is the starting row for the next sibling. A -1
                        // from any child ends the whole check.
                        int row = CheckXMLData(grid, startRow, childnode, booleanArray, specialEntries, groupBoxNames);
                        if (row == -1)
                            return -1;
                        else
                            startRow = row;
                    }
                if (node.ChildNodes != null)
                    foreach (XmlNode childnode in node.ChildNodes)
                    {
                        int row = CheckXMLData(grid, startRow, childnode, booleanArray, specialEntries, groupBoxNames);
                        if (row == -1)
                            return -1;
                        else
                            startRow = row;
                    }
            }
            return startRow;
        }

        /// <summary>
        /// addedRow is a row cursor shared by reference through the recursion. nodeOld carries the
        /// last node written or cloned, so later steps know where to insert after it. Each call
        /// maps this node onto the row at the cursor.
        /// </summary>
        public static void ConstructXMLData(C1FlexGrid grid, XmlNode node, string[] booleanArray, 
                                            string[] specialEntries, string[] groupBoxNames, ref XmlNode nodeOld, ref int addedRow)
        {
            // Keeps this node's own row, because addedRow moves on for the following nodes.
            int thisAddedRow = addedRow;
            if (node.NodeType == XmlNodeType.Comment)
                return;
            if (node.NodeType == XmlNodeType.Attribute && InAttrColl(node))
                return;

            addedRow++; //ok critical, if the comment beginning with ATTRVAR ocurrs this row is incremented but that OK...
            // With no row left for this node, the node is removed from its parent and the cursor
            // is stepped back.
            if (thisAddedRow == grid.Rows.Count)
            {
                node.ParentNode.RemoveChild(node);
                addedRow--;
                return;
            }

            // upNeeded ends the loop below after a pass that cloned nothing. It also tells the
            // code after the loop whether cloning happened.
            bool upNeeded = true;
                       
            /* Search on to the first equal node that lies under the actual node selected.
             * If the secound last node was changed. The last node is set to the sibling of the secound last one. */
            while (upNeeded && grid[thisAddedRow, 1].ToString() != node.Name)
            {
                // The loop runs only while the row at the cursor names a different node.
                // lowNextEqual counts the rows in the block that starts at thisAddedRow. Example:
                // row 10 at level 2, rows 11 and 12 at level 3, then row 13 at level 2 give lower
                // = 12 and lowNextEqual = 3.
                int lowNextEqual = 1, horLowPlace = thisAddedRow , actualLevel = grid.Rows[thisAddedRow].Node.Level;
                upNeeded = false;
                int lower = thisAddedRow;
                for (; lower < grid.Rows.Count - 1 && grid.Rows[lower + 1].Node.Level > actualLevel; lower++)
                    ;
                lowNextEqual = (lower - thisAddedRow) + 1;
                int horUpPlace = thisAddedRow;
                // Walks up over deeper rows to reach the previous row at this level. Example: row
                // 10 at level 2, rows 8 and 9 at level 3, row 7 at level 2 give horUpPlace = 8 and
                // horUpNextEqual = 3, so row 7 is the one compared.
                for (; horUpPlace > 0 && grid.Rows[horUpPlace - 1].Node.Level > actualLevel; horUpPlace--) ;
                int horUpNextEqual = (thisAddedRow - horUpPlace) + 1;
                  
                // Repeats while the last row of the block names nodeOld. Each repeat clones
                // nodeOld for one block and advances past it.
                while (grid.Rows.Count > (thisAddedRow + (lowNextEqual - 1)) && grid[thisAddedRow + lowNextEqual - 1, 1].ToString() == nodeOld.Name)
                {
                    // Stops when the block's name differs from the previous row at the same level.
                    if (!grid[thisAddedRow, 1].ToString().Equals(grid[thisAddedRow - horUpNextEqual, 1].ToString()))
                        break;

                    // Climbs nodeOld by the level drop from the previous row to this one, so the
                    // clone lands beside the matching node.
                    nodeOld = GetInsertPlace(grid, nodeOld, thisAddedRow, actualLevel);
                    upNeeded = true;
                  
                    // Clones nodeOld right after itself, or appends the clone to the owner element
                    // if nodeOld is an attribute. Text is written only when column 3 marks a leaf.
                    nodeOld = InsertNodeClone(nodeOld, Convert.ToBoolean(grid[thisAddedRow, 3].ToString()), GetInsertValue(grid, thisAddedRow, specialEntries, booleanArray, groupBoxNames), nodeOld.NodeType == XmlNodeType.Attribute);

                    bool isLeaf = Convert.ToBoolean(grid[thisAddedRow, 3]);                    
                    /* Enter the rest of the inner TOPIC(s)  */
                    if (!isLeaf)
                    {
                        // lines is the index of the last attribute used on the owner element.
                        // insertAtt tells whether the walk is moving through attributes. fromInner
                        // tells whether the previous row was a leaf.
                        int lines = 0;
                        bool insertAtt = nodeOld.Attributes != null && nodeOld.Attributes.Count > 0;
                        bool fromInner = false;

                        /* GetNextNode returns the next insert place row by row. */
                        XmlNode newNode = null;
                        // Maps each remaining row of the block onto the clone's subtree, in the
                        // same attribute-first order.
                        for (int newRow = thisAddedRow + 1; newRow < thisAddedRow + lowNextEqual; newRow++)
                        {
                            isLeaf = Convert.ToBoolean(grid[newRow, 3]); 
                            // When the level drops, CleanUp first removes the unmatched nodes left
                            // in the current list. The insert place then climbs to the new level.
                            if (grid.Rows[newRow].Node.Level < grid.Rows[newRow - 1].Node.Level)
                            {
                                /* We have to clean the document from the last node on to the one we are stepping down. */
                                CleanUp(nodeOld, insertAtt, lines);
                                /* we return as node old the node it is down and we set lines and fig_return to 0 and false. */
                                newNode = GetInsertPlace(grid, nodeOld, newRow, grid.Rows[newRow].Node.Level);
                            }
                            else
                                newNode = GetNextNode(nodeOld, fromInner, insertAtt, ref lines);

                            // fromInner = true makes the next GetNextNode call move to the next
                            // sibling or attribute instead of descending.
                            if (isLeaf)
                            {
                                /* if isLeaf then we know we must insert this node. 
                                 * up to now we will add no attribute. So we set insertAtr to false.
                                 * GetNextNode is next time always search on the firstChild ... */
                                fromInner = true;

                                // When the clone has no node left for this row, a copy of the
                                // previous node is inserted. Otherwise the existing node's text is
                                // overwritten.
                                if (newNode == null)
                                    nodeOld = InsertNodeClone(nodeOld, true, GetInsertValue(grid, newRow, specialEntries, booleanArray, groupBoxNames), insertAtt);
                                else
                                {
                                    newNode.InnerText = GetInsertValue(grid, newRow, specialEntries, booleanArray, groupBoxNames);
                                    nodeOld = newNode;
                                }
                            }
                            else
                            {
                                /* if ! isLeaf then we know we have to move over this node to the next one. 
                                 * next time getNextNode is searching first for the attribute or for the nextChilde. 
                                 * set nodeOld proberly. */                                
                                fromInner = false;
                                // For a branch row, the walk moves into this node, and lines
                                // restarts at 0 for its attributes.
                                nodeOld = newNode;
                                lines = 0;

                                if (nodeOld.NodeType == XmlNodeType.Attribute)
                                    insertAtt = true;
                                else
                                    insertAtt = false;
                            }
                        }
                        // Removes the clone's trailing nodes or attributes that no row was mapped
                        // to.
                        CleanUp(nodeOld, insertAtt, lines);
                    }
                    // Moves past the block. The cursor is left one row beyond it.
                    thisAddedRow += lowNextEqual;
                    addedRow = thisAddedRow + 1;
                }
               
                if (upNeeded && node.NodeType == XmlNodeType.Comment)
                    return;
                XmlNode tempNodeOld = nodeOld;
                bool removed = false;
                // remove node below
                if (!upNeeded)
                {
                    // Only when nothing was cloned. Each pass removes the node unless it is a
                    // comment, moves to its former next sibling, and resets the cursor to
                    // thisAddedRow, so that same row is tried again.
                    while ((grid.Rows.Count == addedRow - 1 || (tempNodeOld != null && grid[horLowPlace - 1, 1].ToString() == tempNodeOld.Name)))
                    {
                        tempNodeOld = node.NextSibling;
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            removed = true;
                            RemoveNode(node);
                        }
                        if (tempNodeOld != null)
                            node = tempNodeOld;
                        addedRow = horLowPlace;
                    }//while grid.Rows.count
                    // After a removal the call ends here, and the caller continues with its next
                    // child.
                    if (removed)
                        return;
                }//if upNeeded
            }
            //there is no return yet on the next insert on the node actually selected.
            bool attributesPresent = CheckAttributes(node.Attributes);
            // A leaf takes the row's converted value and becomes nodeOld.
            if (node.InnerText == node.InnerXml && !attributesPresent)
            {
                node.InnerText = GetInsertValue(grid, thisAddedRow, specialEntries, booleanArray, groupBoxNames);
                nodeOld = node;
                return;
            }

            // A branch becomes nodeOld before its attributes and children are written, so clones
            // inside it are placed relative to it.
            nodeOld = node;
            /*set n to the node we are working in order to append to the documment.*/
            if (node.Attributes != null)
                foreach (XmlNode childnode in node.Attributes)
                    ConstructXMLData(grid, childnode, booleanArray, specialEntries, groupBoxNames, ref nodeOld, ref addedRow);
         	if (node.ChildNodes != null)
        		foreach (XmlNode childnode in node.ChildNodes)
        			ConstructXMLData(grid, childnode, booleanArray, specialEntries, groupBoxNames, ref nodeOld, ref addedRow);
        }

        /*determines wether the attribute is one to be taken into the calculation process.
         * If not the attr is out as helper, else it counts.*/
        private static bool CheckAttributes(XmlAttributeCollection att)
        {
            // Returns true only if some attribute is not filtered. Example: a node whose only
            // attribute is xmlns:xsi gives a count of 1, which drops to 0, so the result is false.
            // A null collection also returns false.
            if (att == null)
                return false;
            int haveToFind = att.Count;
            foreach (XmlNode node in att)
                if (InAttrColl(node))
                    haveToFind--;
            
            if (haveToFind == 0)
                return false;

            return true;
        }

        /// <summary>
        /// True when the attribute name starts with any prefix in ATTRVARBEG. These attributes are
        /// left out of all three walks.
        /// </summary>
        private static bool InAttrColl(XmlNode att)
        {
            bool f_return = false;
            string attName = att.Name;

            foreach (string s in ATTRVARBEG)
                if (attName.StartsWith(s))
                {
                    f_return = true;
                    break;
                }
            return f_return;
        }

        /// <summary>
        /// Deep-clones the node, and for a leaf replaces its text with insValue. A cloned attribute
        /// is appended to the owner's attributes. A cloned element loses its xsi:nil attribute and
        /// is inserted right after the original. The clone is returned as the next insert place.
        /// </summary>
        private static XmlNode InsertNodeClone( XmlNode node, bool leaf, string insValue, bool attribute )
        {
            XmlNode newNode = node.CloneNode(true);
            newNode.InnerXml = node.InnerXml;
            if (leaf) 
                newNode.InnerText = insValue;
            if (attribute)
                ((XmlAttribute)node).OwnerElement.Attributes.Append((XmlAttribute)newNode);
            else
            {
                newNode.Attributes.RemoveNamedItem("xsi:nil");
                node.ParentNode.InsertAfter(newNode, node);
            }
            return newNode;
        }

        /// <summary>
        /// Turns row i back into document text. For a group-box row with a numeric column 2, the
        /// value is mapped through the DataMap of the style keyed "parent%%%name". For example,
        /// column 6 "Server" and column 1 "Mode" give the key "Server%%%Mode". Any exception on
        /// that path returns column 2 as it is.
        /// </summary>
        private static string GetInsertValue(C1FlexGrid grid, int i, string[] specialEntries, string[] booleanArray, string[] groupBoxNames)
        {
            if (Array.IndexOf<string>(groupBoxNames, grid[i, 1].ToString()) > -1)
            {
                try
                {
                    Convert.ToInt32(grid[i, 2].ToString());
                    return grid.Styles[grid[i, 6].ToString() + PARENTCHILDDELIMITER + grid[i, 1].ToString() ].DataMap[grid[i, 2]].ToString() ;
                }
                catch (Exception)
                {
                    return grid[i, 2].ToString();
                }
            }
            else if (Array.IndexOf<string>(booleanArray, grid[i, 1].ToString()) > -1)
                return grid[i, 2].ToString().ToLower();
            else
            {
                // Special entries return the raw value kept in column 5, not the masked text in
                // column 2. An empty cell returns null.
                int valCol = 2;
                if (Array.IndexOf<string>(specialEntries, grid[i, 1].ToString()) > -1)
                    valCol = 5;
                if (grid[i, valCol] != null)
                    return grid[i, valCol].ToString();
                else return null;
            }
        }
         private static string GetParentNodeName(XmlNode node)
        {
            // An attribute has no ParentNode in the DOM, so its owning element is named instead.
            if (node.NodeType == XmlNodeType.Attribute)
                return ((XmlAttribute)node).OwnerElement.Name;
            else
                return node.ParentNode.Name;
           
        }

        /// <summary>
        /// Climbs prevLevel - level steps from node, using the owner element for attributes.
        /// Example: a previous row at level 3 and a target at level 1 climb two steps. When the
        /// level does not drop, node stays as it is. xsi:nil is then removed so the node can take
        /// children or attributes.
        /// </summary>
        private static XmlNode GetInsertPlace(C1FlexGrid grid, XmlNode node, int rowI, int level)
        {
            int prevLevel = grid.Rows[rowI-1].Node.Level;
            for (int i = prevLevel - level, k = 0; k < i; k++)
            {
                if (node.NodeType == XmlNodeType.Attribute)
                    node = ((XmlAttribute)node).OwnerElement;
                else
                    node = node.ParentNode;
            }
            /* critical, if the node is of type xsi:nil before we add child or attrib we cannot remove attrib xsi_nil*/
            if(node.Attributes != null)
               node.Attributes.RemoveNamedItem("xsi:nil");
            return node;
        }
     
        /// <summary>
        /// Any exception is swallowed. An attribute, whose ParentNode is null, stays in place.
        /// </summary>
        private static void RemoveNode(XmlNode node)
        {
            try
            {
                node.ParentNode.RemoveChild(node);
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// After a leaf (fromInner), returns the next attribute of the same owner, advancing lines,
        /// or the next sibling. Example: with 3 attributes and lines = 1, it returns Attributes[2]
        /// and sets lines to 2. With lines = 2 it returns null. Otherwise it descends to the first
        /// attribute, or else to the first child, skipping comments.
        /// </summary>
        private static XmlNode GetNextNode(XmlNode node, bool fromInner, bool insertAtt, ref int lines)
        {
            XmlNode newNode = null;
            if (fromInner)
            {
                if (insertAtt)
                {
                    if (lines + 1 < ((XmlAttribute)node).OwnerElement.Attributes.Count)
                    {   
                        lines++;
                        return ((XmlAttribute)node).OwnerElement.Attributes[lines];
                    }
                    else
                        return null;
                }
                else
                    newNode = node.NextSibling;
            }
            else
            {
                if(node.Attributes != null)
                   node.Attributes.RemoveNamedItem( "xsi:nil" );
                if (node.Attributes != null && node.Attributes.Count > 0)
                    return node.Attributes[0];
                else
                    newNode = node.FirstChild;
            }
            while (newNode != null && newNode.NodeType == XmlNodeType.Comment)
                newNode = newNode.NextSibling;

            if( newNode != null ) 
                newNode.Attributes.RemoveNamedItem( "xsi:nil" );
            
            return newNode;
        }

        //advances node to the point of node appending.
        private static void CleanUp(XmlNode node, bool insertAttr, int lines)
        {
            // For attributes, removes every attribute after index lines. Example: with 4
            // attributes and lines = 1, RemoveAt(2) runs twice. For elements, removes every
            // following sibling.
            if (insertAttr)
            {
                XmlNode newNode = ((XmlAttribute)node).OwnerElement;
                for (; lines + 1 < newNode.Attributes.Count; )
                    newNode.Attributes.RemoveAt(lines + 1);
            }
            else
                while (node.NextSibling != null)
                {
                    XmlNode newNode = node.NextSibling;
                    RemoveNode(newNode);
                }
        }

        /// <summary>
        /// Builds the column 2 text for a special entry. Mode 0 returns the mask, mode 2 returns
        /// the text unchanged, and any other mode goes through ReplacePassword. Null or empty input
        /// gives an empty string.
        /// </summary>
        private static string GetSpecialString(string outerString, int mode)
        {
            if (outerString != null && outerString.Length > 0)
            {
                /*To insert Passwords is dangerous
                 * Mode 0: just xxxxxx no database access
                 * Mode 1: Real password on the actual debug machine but encrypted 
                 * Mode 2: Real password direkt from data base */
                if (mode == 0)//critical temp Password
                    return PASSWORDEXCHANGE;
                else if (mode == 2)
                    return outerString;
                else
                    return prileno.CommonLib.Helper.Helper.ReplacePassword(outerString, PASSWORDEXCHANGE, true);
            }
            else
                return "";
        }
    }
}
