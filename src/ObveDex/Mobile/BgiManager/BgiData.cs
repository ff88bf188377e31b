/*
 * Turns a job's background images into map content. ToCadData first registers one map layer per
 * background image layer, shown only when both the image and the layer are visible. It then
 * converts each stored entity through ToCadEntities and adds the pieces to that layer with the
 * entity's color. Entities starts empty and must be filled before ToCadData, which matches each
 * entity to its layer by LayerID.
 */
namespace ObveDex.Mobile.BgiManager
{
    #region Using
    using System.Collections.Generic;
    using App;
    using Cad;
    using Common;
    #endregion

    /// <summary>
    /// ジョブの背景画像の中身(地図に描くためのもの)
    /// </summary>
    public class BgiData
    {
        /// <summary>
        /// Holds the given list itself, so later changes to that list show here.
        /// </summary>
        internal BgiData(List<BgiControl> bgiControls)
        {
            this.BgiControls = bgiControls;
            this.Entities = new List<BgiEntity>();
        }

        #region Properties
        /// <summary>背景画像とそのレイヤ</summary>
        internal List<BgiControl> BgiControls { get; private set; }

        /// <summary>要素(背景画像ごと、取り込んだ順)</summary>
        internal List<BgiEntity> Entities { get; private set; }
        #endregion

        /// <summary>
        /// 背景画像のレイヤと要素を地図に加えます。非表示の背景画像のレイヤは非表示で加えます。
        /// </summary>
        public void ToCadData(RoadCadControl roadCadControl)
        {
            Dictionary<int, BgiLayer> layers = new Dictionary<int, BgiLayer>();
            foreach (BgiControl control in this.BgiControls)
            {
                foreach (BgiLayer layer in control.BgiLayers)
                {
                    // LayerIDs must be unique across all images; Dictionary.Add throws on a
                    // repeat.
                    layers.Add(layer.LayerID, layer);
                    // Example: a hidden image with a visible layer gives a hidden map layer,
                    // because both flags must be true.
                    roadCadControl.AddLayer(new CadLayer(layer.Name, layer.ColorCode, layer.LineStyle, control.Visible && layer.Visible));
                }
            }

            foreach (BgiEntity entity in this.Entities)
            {
                BgiLayer layer;
                // Entities whose layer belongs to no loaded image are dropped silently.
                if (!layers.TryGetValue(entity.LayerID, out layer))
                {
                    continue;
                }
                foreach (CadEntity cadEntity in ToCadEntities(entity))
                {
                    cadEntity.Layer = layer.Name;
                    // Every generated piece, polyline vertices included, takes the entity's layer
                    // and color.
                    cadEntity.ColorNumber = entity.ColorCode;
                    roadCadControl.AddEntity(cadEntity);
                }
            }
        }

        /// <summary>
        /// 要素を地図の要素にします。ポリラインはポリラインと頂点の並び(閉じている時は最初の頂点をもう一度)です。
        /// </summary>
        private static List<CadEntity> ToCadEntities(BgiEntity entity)
        {
            List<CadEntity> list = new List<CadEntity>();
            // Every case reads Points[0], so an entity needs at least one point; a type with no
            // case yields an empty list.
            switch (entity.Type)
            {
                case CadEntity.EntityType.Point:
                    list.Add(new CadPointEntity(entity.Points[0], string.Empty));
                    break;
                case CadEntity.EntityType.Line:
                    CadLineEntity line = new CadLineEntity(entity.Points[0], entity.Points[1]);
                    line.Bulge = entity.Bulges[0];
                    line.LineStyle = entity.LineStyle;
                    list.Add(line);
                    break;
                case CadEntity.EntityType.Circle:
                    CadCircleEntity circle = new CadCircleEntity(entity.Points[0], entity.Radius);
                    circle.LineStyle = entity.LineStyle;
                    list.Add(circle);
                    break;
                case CadEntity.EntityType.Polyline:
                    CadPolylineEntity polyline = new CadPolylineEntity();
                    polyline.LineStyle = entity.LineStyle;
                    // The polyline is added before its vertices, so the map receives the polyline
                    // first and then its run of vertices.
                    list.Add(polyline);
                    for (int i = 0; i < entity.Points.Count; i++)
                    {
                        CadVertexEntity vertex = new CadVertexEntity(entity.Points[i]);
                        // Bulges must hold at least as many values as Points, one per vertex.
                        vertex.Bulge = entity.Bulges[i];
                        list.Add(vertex);
                    }
                    // Closing repeats the first point with the default bulge; for example, closed
                    // points A, B, C give vertices A, B, C, A. A single point is never closed.
                    if (entity.Closed && entity.Points.Count > 1)
                    {
                        list.Add(new CadVertexEntity(entity.Points[0]));
                    }
                    break;
                case CadEntity.EntityType.Text:
                    CadTextEntity text = new CadTextEntity(entity.Points[0], entity.Text, entity.Height);
                    text.Anchor = entity.Anchor;
                    text.Rotation = entity.Rotation;
                    list.Add(text);
                    break;
            }
            return list;
        }
    }
}
