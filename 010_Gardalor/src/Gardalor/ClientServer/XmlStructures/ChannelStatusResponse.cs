/*
 * Defines the XML-serialized reply that reports channel statuses: an error code plus a list of
 * per-channel entries. Each entry is written as a ChannelStatus element whose four values are XML
 * attributes. Both classes have public parameterless constructors, which XmlSerializer needs to
 * rebuild them. A parameterless ChannelStatus ends up with IsExist false, while the four-argument
 * constructor defaults it to true.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Gardalor.ClientServer.XmlStructures
{
    /// <summary>
    /// Ответ сервера возвращающий статусы каналов
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class ChannelStatusResponse
    {
        /// <summary>
        /// Пустой инстанс ChannelStatusResponse
        /// </summary>
        public static ChannelStatusResponse Empty
        {
            // Returns a new instance on every read, so one caller filling Statuses never affects
            // another.
            get
            {
                return new ChannelStatusResponse();
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ChannelStatusResponse()
        {
            // The field initializer and the constructor both set 1, so every new instance starts
            // in the no-error state.
            this.ErrorCode = 1;
        }
        
        /// <summary>
        /// Код ошибки (1 - нет ошибки)
        /// </summary>
        public int ErrorCode = 1;
        
        /// <summary>
        /// Список статусов каналов
        /// </summary>
        [XmlArray("Statuses")]
        public List<ChannelStatus> Statuses = new List<ChannelStatus>();
    }

    /// <summary>
    /// Статус канала
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "ChannelStatus")]
    [GardalorSerializable]
    public class ChannelStatus
    {
        /// <summary>
        /// Идентификатор канала
        /// </summary>
        [XmlAttribute("ChannelId")]
        public Guid ChannelId
        {
            // Serialized as the ChannelId attribute; Guid.Empty when built with the parameterless
            // constructor.
            get { return _id; }
            set { _id = value; }
        }
        
        /// <summary>
        /// Идет ли запись с канала
        /// </summary>
        [XmlAttribute("IsRecording")]
        public bool IsRecording
        {
            // Serialized as the IsRecording attribute; filled from the status argument in the
            // four-argument constructor.
            get { return _isRecording; }
            set { _isRecording = value; }
        }
        
        /// <summary>
        /// Канал существует
        /// </summary>
        [XmlAttribute("IsExist")]
        public bool IsExist
        {
            // Serialized as the IsExist attribute; false unless set through the constructor or the
            // setter.
            get { return _isExist; }
            set { _isExist = value; }
        }
        
        /// <summary>
        /// Ошибка связи
        /// </summary>
        [XmlAttribute("IsConError")]
        public bool IsConError
        {
            get { return _isConError; }
            set { _isConError = value; }
        }

        /// <summary>
        /// Backing fields for the attribute properties. Their defaults apply when the parameterless
        /// constructor or the serializer creates the object.
        /// </summary>
        Guid _id;
        bool _isRecording;
        bool _isExist;
        bool _isConError;

        /// <summary>
        /// Конструктор
        /// </summary>
        public ChannelStatus()
        {
            
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="channelId">Id канала</param>
        /// <param name="status">Идет ли запись с канала</param>
        /// <param name="isConError">Ошибка связи</param>
        /// <param name="isExist">Существует ли канал</param>
        public ChannelStatus(Guid channelId, bool status, bool isConError, bool isExist = true)
        {
            // The argument order differs from the field order: status goes to _isRecording, and
            // isExist, the last argument, defaults to true.
            this._id = channelId;
            this._isRecording = status;
            this._isConError = isConError;
            this._isExist = isExist;
        }
    }
}
