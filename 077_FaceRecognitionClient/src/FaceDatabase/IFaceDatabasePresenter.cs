/*
 * Declares how other client code drives the face database screen: showing it, adding or updating
 * records from a face bitmap and selecting a record. Events report when the database is modified
 * or closed.
 */
using System;
using System.Windows.Media.Imaging;

using Gardalor;
using FaceRecognition.Commands;
using FaceRecognition.Common;

namespace FaceRecognition.Client.FaceDatabase {
    interface IFaceDatabasePresenter {

        event Action FaceDatabaseModified;
        event Action FaceDatabaseClosed;
        void AddNewRecord(Guid recordId, BitmapFrame faceBitmap);
        void UpdateRecord(BitmapFrame faceBitmap);
        void ShowFaceDatabase(Boolean applyUnrecognitionFilter = false);
        
        void SelectRecord(Guid recordId);
    }
}
