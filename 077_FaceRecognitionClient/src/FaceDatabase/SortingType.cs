/*
 * Lists the orders for sorting database records: newest or oldest first, or alphabetical from
 * either end. Each member carries a Description attribute holding a dotted key.
 */
using System.ComponentModel;
using Gardalor;

namespace FaceRecognition.Client.FaceDatabase {

    enum SortingType {
        [Description("FaceRecognitionPlugin.Catalog.NewRecordsFirst")]
        NewRecordsFirst,
        [Description("FaceRecognitionPlugin.Catalog.OldRecordsFirst")]
        OldRecordsFirst,
        [Description("FaceRecognitionPlugin.Catalog.FromBeginningAlphabet")]
        FromBeginningAlphabet,
        [Description("FaceRecognitionPlugin.Catalog.FromEndAlphabet")]
        FromEndAlphabet,
    }
}
