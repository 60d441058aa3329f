/*
 * Shows the car database, adds or updates records by plate number, and signals modification and
 * closing.
 */
using System;

namespace PlateRecognition.Client.CarDatabase
{
    interface ICarDatabasePresenter
    {
        event Action CarDatabaseModified;
        event Action CarDatabaseClosed;
        void ShowDatabase();
        void AddNewRecord(string plateNumber);
        void UpdateRecord(string plateNumber);
    }
}
