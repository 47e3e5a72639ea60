// Description: log持久化的MongoDB文档实体类
using MongoDB.Bson;
using System;
using System.Runtime.CompilerServices;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// Plain data holder whose accessors have no logic: each public property reads or writes its
    /// own private field. Nothing is validated, so strings and properties may be null and value
    /// fields keep their defaults until set. With the MongoDB driver's default mapping, public
    /// properties are stored under their names as written, so these lowercase names become the
    /// document's field names.
    /// </summary>
    public class MongoEntity
    {
        private ObjectId idField;

        /// <summary>
        /// The driver treats a member named _id as the document's id, so this ObjectId is the
        /// stored document's key.
        /// </summary>
        public ObjectId _id
        {
            // NoInlining keeps every get and set as a real method call; it changes nothing about
            // the values stored.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return idField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                idField = value;
            }
        }
        private DateTime timestampField;

        /// <summary>
        /// Stored as given; this class does not convert the time between local and UTC.
        /// </summary>
        public DateTime timestamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return timestampField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                timestampField = value;
            }
        }
        private string levelField;

        /// <summary>
        /// Free text with no check against a fixed set of level names.
        /// </summary>
        public string level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return levelField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                levelField = value;
            }
        }
        private int threadField;

        /// <summary>
        /// Held as an int, so only a numeric thread identifier fits here; unset, it reads 0.
        /// </summary>
        public int thread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return threadField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                threadField = value;
            }
        }
        private string loggerField;

        public string logger
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return loggerField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                loggerField = value;
            }
        }
        private string messageField;

        public string message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return messageField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                messageField = value;
            }
        }
        private string userNameField;

        public string userName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return userNameField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                userNameField = value;
            }
        }
        private string domainField;

        public string domain
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return domainField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                domainField = value;
            }
        }
        private string machineNameField;

        public string machineName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return machineNameField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                machineNameField = value;
            }
        }
        private BsonDocument propertiesField;

        /// <summary>
        /// A BsonDocument takes any set of key and value pairs, so extra fields with no property of
        /// their own can be kept here; null until assigned.
        /// </summary>
        public BsonDocument properties
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return propertiesField;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                propertiesField = value;
            }
        }
    }
}
