using System;
using System.Collections.Generic;
using Gardalor.Analysis;

namespace CommonTools.Algorithms.Tracking
{
    /// <summary>
    /// Данные обнаружения и отслеживания
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class DetectionAndTrackingData : TrackerObjectData
    {
        /// <summary>
        /// Every value is stored as passed, so the feature arrays and the color list stay shared
        /// with the caller. hashCode becomes BoundingBoxHash. The properties have no setters, so
        /// only this constructor sets them.
        /// </summary>
        public DetectionAndTrackingData
            (string rawLabel, int hashCode, IReadOnlyList<ObjectColor> humanColors, float[] humanIndex, ObjectColor vehicleColor, VehicleCategories vehicleCategory, float[] vehicleIndex)
        {
            RawLabel = rawLabel;
            HumanColors = humanColors;
            HumanIndex = humanIndex;
            VehicleColor = vehicleColor;
            VehicleCategory = vehicleCategory;
            VehicleIndex = vehicleIndex;
            BoundingBoxHash = hashCode;
        }

        /// <summary>
        /// Возвращает сырые данные по обнаруженным детекцией объектам в строковом представлении
        /// </summary>
        public string RawLabel { get; }

        /// <summary>
        /// Возвращает коллекцию цветов верхней и нижней частей одежды объекта
        /// </summary>
        public IReadOnlyList<ObjectColor> HumanColors { get; }

        /// <summary>
        /// Возвращает вектор признаков тела
        /// </summary>
        public float[] HumanIndex { get; }

        /// <summary>
        /// Возвращает цвет транспортного средства
        /// </summary>
        public ObjectColor VehicleColor { get; }

        /// <summary>
        /// Возвращает категорию транспортного средства
        /// </summary>
        public VehicleCategories VehicleCategory { get; }

        /// <summary>
        /// Возвращает вектор признаков транспортного средства
        /// </summary>
        public float[] VehicleIndex { get; }

        /// <summary>
        /// Возвращает хэш код прямоугольника объекта
        /// </summary>
        public int BoundingBoxHash { get;}
    }
}
