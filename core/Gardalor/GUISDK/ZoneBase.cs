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

        public int MapWidth => Map.GetLength(1);

        public int MapHeight => Map.GetLength(0);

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
