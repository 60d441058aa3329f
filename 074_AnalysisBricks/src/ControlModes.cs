namespace Analysis.Bricks
{
    /// <summary>
    /// Preparing is 0 and so is the default value. Updating and Ready take 1 and 2 by position, so
    /// inserting a member before them changes their numbers.
    /// </summary>
    public enum UpdateState
    {
        Preparing = 0,
        Updating,
        Ready,
    }

    /// <summary>
    /// NoAnalyse is 0, so an unset value means no motion analysis. Always is 1 and ByDetectionTime
    /// is 2 by position.
    /// </summary>
    public enum SODMotionAnalyseMode
    {
        NoAnalyse = 0,
        Always,
        ByDetectionTime
    }

    /// <summary>
    /// Режим предустановки.
    /// </summary>
    public enum ClassificationPreset
    {
        /// <summary>
        /// Default.
        /// </summary>
        Default = 0,

        /// <summary>
        /// FaceDetector = true.
        /// </summary>
        FaceDetector = 1,

        /// <summary>
        /// OldFaceDetector = true,
        /// </summary>
        OldFaceDetector = 2,
    }

    /// <summary>
    /// Режим процесса внутренней аппроксимации.
    /// </summary>
    public enum ApproximationMode
    {
        /// <summary>
        /// Данный параметр определяется реализацией.
        /// </summary>
        CODE = 0,

        /// <summary>
        /// 	Будут сохранены все точки контура.
        /// </summary>
        APPROX_NONE = 1,

        /// <summary>
        /// Горизонтальные, вертикальные и диагональные сегменты сжимаются (без потерь), оставляя точки только на концах линий.
        /// </summary>
        APPROX_SIMPLE = 2,

        /// <summary>
        /// Применяется алгоритм аппроксимации Teh-Chin, реализация 1989.
        /// </summary>
        APPROX_TC89_L1 = 3,

        /// <summary>
        /// Применяется алгоритм аппроксимации Teh-Chin, реализация 1989.
        /// </summary>
        APPROX_TC89_KCOS = 4,

        /// <summary>
        /// Режим отделения связанных компонент,
        /// без структуризации контуров.
        /// </summary>
        RUNS = 5,
    }

    /// <summary>
    /// No member has the value 0, so default(ShapeMatchingMethod), as in an unset field, matches no
    /// named method.
    /// </summary>
    public enum ShapeMatchingMethod
    {
        ContoursMatchI1 = 1,
        ContoursMatchI2 = 2,
        ContoursMatchI3 = 3,                
    }

    /// <summary>
    /// Пресет для трекинга.
    /// </summary>
    public enum TrackingPreset
    {

        /// <summary>
        /// Подвижные объекты.
        /// </summary>
        MotionObjects,

        /// <summary>
        ///  Объекты с детекторов.
        /// </summary>
        DetectorObjects,
    }

    /// <summary>
    /// Определяет из набора контуров наиболее подходящий.
    /// </summary>
    public enum ContourSelect
    {
        /// <summary>
        /// Выбириет контур имеющий наибольшую площадь.
        /// </summary>
        MaxArea = 0,

        /// <summary>
        /// Выбирает контур имеющий наибольший линейный размер.
        /// </summary>
        MaxLinearSize = 1,

        /// <summary>
        /// Выбирает контур имеющий наибольшую длинну (периметр).
        /// </summary>
        MaxLength = 2,
    }

    /// <summary>
    /// Each value is given explicitly, so reordering members keeps their numbers. Correll is 0 and
    /// therefore the default.
    /// </summary>
    public enum ComparisonMethod
    {
        Correll = 0,
        ChiSqr = 1,
        Intersect = 2,
        Bhattacharyya = 3,        
    }
}
