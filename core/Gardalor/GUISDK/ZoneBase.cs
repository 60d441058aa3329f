using System;

namespace GUISDK
{
    /// <summary>
    /// A zone drawn on a channel's frame as a map of cells: Map[row, column] above zero marks a cell of
    /// the zone. The map covers the whole frame, whatever its size in cells.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class ZoneBase
    {
        public ZoneBase()
            : this(40, 30)
        {
        }

        /// <summary>
        /// A zone of the given size in cells covering the whole frame (every cell marked).
        /// </summary>
        public ZoneBase(int mapWidth, int mapHeight)
        {
            Id = Guid.NewGuid();
            Map = new byte[mapHeight, mapWidth];
            for (int row = 0; row < mapHeight; row++)
            {
                for (int column = 0; column < mapWidth; column++)
                {
                    Map[row, column] = 1;
                }
            }
        }

        /// <summary>
        /// A new zone with a copy of the map, so editing one leaves the other as it was.
        /// </summary>
        public ZoneBase(byte[,] map)
        {
            Id = Guid.NewGuid();
            Map = (byte[,])map.Clone();
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public byte[,] Map { get; set; }

        /// <summary>
        /// The zone over a frame's pixels (pixelMap[y, x] above zero inside), made by InitPixelMap for the
        /// frame size; not stored with the zone.
        /// </summary>
        [NonSerialized]
        [Newtonsoft.Json.JsonIgnore]
        public byte[,] pixelMap;

        public int MapWidth => Map.GetLength(1);

        public int MapHeight => Map.GetLength(0);

        /// <summary>Makes pixelMap for frames of the size, each pixel taking its cell's mark; kept while the size stays.</summary>
        public void InitPixelMap(int width, int height)
        {
            if (pixelMap != null && pixelMap.GetLength(0) == height && pixelMap.GetLength(1) == width)
            {
                return;
            }
            var map = new byte[height, width];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    map[y, x] = Map[y * MapHeight / height, x * MapWidth / width];
                }
            }
            pixelMap = map;
        }

        public bool IsMapEmpty()
        {
            foreach (byte cell in Map)
            {
                if (cell > 0)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
