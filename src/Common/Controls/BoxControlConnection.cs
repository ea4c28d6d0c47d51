/*
 * Represents one link between two box controls and draws it. GraphicCreate reads both boxes'
 * bounds and connection points and builds two graphics objects into drawList: the filled end dots
 * and the line between them. Draw then paints that list according to connectorDisplay and
 * hasSelection. GetGraphicsObject hit-tests the same list, so GraphicCreate must run after the
 * boxes are placed and before Draw or hit tests give results. SetSelectionByConnectedBox feeds
 * hasSelection from the boxes, and the Contains methods let callers find connections by box or by
 * userData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Common.Controls {
    public class BoxControlConnection {
        public BoxControl box1 = null;
        public BoxControl box2 = null;
        /// <summary>
        /// Selects which Draw branch applies. The default highlights the connection only when it is
        /// selected.
        /// </summary>
        public BoxControlPanel.BoxConnectorDisplay connectorDisplay = BoxControlPanel.BoxConnectorDisplay.SelectedHighlight;
        public object userData = null;
        public ContextMenuStrip contextMenu = null;

        /// <summary>
        /// Rebuilt by GraphicCreate. Index 0 holds the end dots and index 1 the line, and both Draw
        /// and GetGraphicsObject depend on this order.
        /// </summary>
        private List<BoxControl_GraphicsObject> drawList = new List<BoxControl_GraphicsObject>();

        /// <summary>
        /// Picks the Selected or None color in Draw. Nothing in this class sets it back to false
        /// once it is true.
        /// </summary>
        public bool hasSelection = false;

        #region Constructor
        public BoxControlConnection() {
            try {
            } catch { }
        }
        #endregion

        #region Funktionen
        /// <summary>
        /// Requires box1 and box2 with valid PathAll and ConnectionList. If either is null, the
        /// exception is raised before drawList.Clear, so the previous graphics stay and the empty
        /// catch hides the failure.
        /// </summary>
        public void GraphicCreate() {
            BoxControl_GraphicsObject newGO = null;
            BoxControlDataBase localData = null;

            try {
                GraphicsPath verbindung = new GraphicsPath();
                GraphicsPath knoten = new GraphicsPath();
                BoxControl.BoxConnectionPosition boxEndeVonBox1 = BoxControl.BoxConnectionPosition.Left;      //Wo Kommt Box2 her
                BoxControl.BoxConnectionPosition boxEndeVonBox2 = BoxControl.BoxConnectionPosition.Left;          //Wo geht Box1 hin

                RectangleF boxPosition1 = box1.PathAll.GetBounds();
                RectangleF boxPosition2 = box2.PathAll.GetBounds();
                int size = 6;

                drawList.Clear();

                // Picks facing sides from the left edges. If box1 lies further right, its Left
                // point joins box2's Right point; otherwise, including equal X, box1's Right point
                // joins box2's Left point.
                if (boxPosition1.X > boxPosition2.X) {
                    boxEndeVonBox1 = BoxControl.BoxConnectionPosition.Left;
                    boxEndeVonBox2 = BoxControl.BoxConnectionPosition.Right;
                } else {
                    boxEndeVonBox1 = BoxControl.BoxConnectionPosition.Right;
                    boxEndeVonBox2 = BoxControl.BoxConnectionPosition.Left;
                }

                //Line
                verbindung.Reset();
                verbindung.StartFigure();
                verbindung.AddLine(box1.ConnectionList[boxEndeVonBox1], box2.ConnectionList[boxEndeVonBox2]);

                //Knoten
                knoten.Reset();
                knoten.StartFigure();
                // Centers a 6x6 dot on the connection point using integer size / 2 = 3. For
                // example, a point at (40, 20) gives ellipse bounds (37, 17, 6, 6).
                knoten.AddEllipse(box1.ConnectionList[boxEndeVonBox1].X - (size / 2), box1.ConnectionList[boxEndeVonBox1].Y - (size / 2), size, size);
                knoten.CloseFigure();

                knoten.StartFigure();
                knoten.AddEllipse(box2.ConnectionList[boxEndeVonBox2].X - (size / 2), box2.ConnectionList[boxEndeVonBox2].Y - (size / 2), size, size);
                knoten.CloseFigure();
                
                
                // The dots are added before the line, so the line is painted over them and is
                // found first by the reverse hit test.
                newGO = new BoxControl_GraphicsObject();
                newGO.gt = BoxControl_GraphicsObject.GraphicsType.GraphicsPathFill;
                newGO.boxColorStart = BoxControlColor.BoxColorType.Connector;
                newGO.gp = knoten;
                newGO.lineWidth = 1;
                newGO.lineWiddenForMouseClick = 15;
                //Daten für BoxControl_GraphicsObject
                localData = new BoxControlDataBase();
                // Each graphics object carries this connection as UserData, so a hit from
                // GetGraphicsObject leads back to the connection. Draw also writes its
                // SelectionType into this object.
                localData.UserData = this;
                newGO.boxData = localData;
                drawList.Add(newGO);

                //Draw
                newGO = new BoxControl_GraphicsObject();
                newGO.gt = BoxControl_GraphicsObject.GraphicsType.GraphicsPathDraw;
                newGO.boxColorStart = BoxControlColor.BoxColorType.Connector;
                newGO.gp = verbindung;
                newGO.lineWidth = 1;
                newGO.lineWiddenForMouseClick = 15;
                //Daten für BoxControl_GraphicsObject
                localData = new BoxControlDataBase();
                localData.UserData = this;
                newGO.boxData = localData;
                drawList.Add(newGO);
            } catch {
            }
        }

        /// <summary>
        /// Takes box1 if it is selected, otherwise box2, so hasSelection becomes true when either
        /// box is selected. Because of the OR assignment it never turns false here.
        /// </summary>
        public void SetSelectionByConnectedBox() {
            try {
                BoxControl tmpBox = null;
                tmpBox = box1.HasSelection ? box1 : box2;
                hasSelection |= tmpBox.HasSelection;
            } catch { }
        }

        /// <summary>
        /// Zeichnet die Verbindungslinien.
        /// </summary>
        /// <param name="parGraphics">Grafik-Objekt</param>
        public void Draw(Graphics parGraphics) {
            bool doDraw;
            BoxControl.BoxSelectionType selType = BoxControl.BoxSelectionType.None;
            try {
                // In All mode each boxData is marked Selected, but this hasSelection-based value
                // is still what gets passed to each object's Draw.
                selType = (hasSelection ? BoxControl.BoxSelectionType.Selected : BoxControl.BoxSelectionType.None);
                for (int i = 0; i < drawList.Count; i++) {
                    doDraw = false;
                    try {
                        //connectorDisplay reihenfolge
                        switch (connectorDisplay) {
                            case BoxControlPanel.BoxConnectorDisplay.All:
                                if (drawList[i].boxData != null) {
                                    drawList[i].boxData.SelectionType = BoxControl.BoxSelectionType.Selected;
                                }
                                doDraw = true;
                                break;

                            case BoxControlPanel.BoxConnectorDisplay.SelectedHighlight:
                                //setze das Highlight
                                if (drawList[i].boxData != null) {
                                    drawList[i].boxData.SelectionType = selType;
                                }
                                doDraw = true;
                                break;
                            // Draws nothing unless the connection is selected. Any
                            // connectorDisplay value not listed draws nothing either.
                            case BoxControlPanel.BoxConnectorDisplay.SelectedOnly:
                                if (hasSelection) {
                                    if (drawList[i].boxData != null) {
                                        drawList[i].boxData.SelectionType = selType;
                                    }
                                    doDraw = true;
                                }
                                break;
                            default:
                                break;
                        }

                        if (doDraw) {
                            drawList[i].Draw(parGraphics, this.hasSelection, selType, BoxControl.BoxSelectionDisplayMode.ColorEntry);
                        }
                    } catch { }
                }
            } catch {
            }
        }
        #endregion

        /// <summary>
        /// Gibt die vorhandene Grafik-Box zurück.
        /// </summary>
        /// <param name="parPointClient">Maus-Position bei Client</param>
        /// <returns>Box-Objekt</returns>
        public BoxControl_GraphicsObject GetGraphicsObject(Point parPointClient) {
            BoxControl_GraphicsObject retval = null;
            try {
                // Walks from the end of the list, so the line, which is painted last and sits on
                // top, wins over the dots when both are hit. Returns null when nothing is hit.
                for (int i = (drawList.Count - 1); i >= 0; i--) {
                    if (drawList[i].isHit(parPointClient)) {
                        retval = drawList[i];
                        break;
                    }
                }
            } catch {
            }
            return retval;
        }

        #region Events
        protected void OnPaint(PaintEventArgs e) {
            try {
            } catch { }
        }

        private void BoxControlConnector_Load(object sender, EventArgs e) {
            try {
            } catch { }
        }
        #endregion 

        #region public "Advanced" functions
        /// <summary>
        /// Prüft, ob die Box in der Verbindung enthalten ist.
        /// </summary>
        /// <param name="parBox1">Das Box-Objekt 1. Diese Funktion ist Rangniedriger, die Box 1 steht auch in parBox2.Out</param>
        /// <param name="parBox2">Ausgabe: falls parBox1 in der Verbindung enthalten ist, dann ist es das zweite Box-Objekt </param>
        /// <returns>true = Box ist enthalten</returns>
        public bool Contains(BoxControl parBox1, ref BoxControl parBox2) {
            bool retval = false;
            parBox2 = null;
            if (box1 == parBox1) {
                retval = true;
                parBox2 = box2;
            } else if (box2 == parBox1) {
                retval = true;
                parBox2 = box1;
            }
            return retval;
        }

        /// <summary>
        /// Prüft, ob die Box in der Verbindung enthalten ist.
        /// </summary>
        /// <param name="parBox1">Das Box-Objekt 1</param>
        /// <param name="parBox2">Das Box-Objekt 2</param>
        /// <returns>true = Boxen sind enthalten</returns>
        public bool Contains(BoxControl parBox1, BoxControl parBox2) {
            bool retval = false;
            BoxControl tmp = null;

            // Both boxes must be ends of this connection. Their order does not matter. Passing the
            // same box twice returns true whenever that box is one end.
            retval = Contains(parBox1, ref tmp) && Contains(parBox2, ref tmp);
            return retval;
        }

        /// <summary>
        /// Prüfung der <c>UserData</c>.
        /// </summary>
        /// <param name="parUserData">Inhalt der <c>UserData</c></param>
        /// <returns><c>true</c> wenn alle gleich sind</returns>
        public bool ContainsUserData(object parUserData) {
            // Compares references, so a boxed value type matches only the very same boxed
            // instance. Two null values also compare equal.
            return userData == parUserData;
        }

        #endregion



    }
}
