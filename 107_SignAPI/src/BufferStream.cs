/*
 * Wraps MemoryStream so one in-memory buffer can be handed to code that closes or disposes streams
 * without losing its contents. Close and Dispose(bool) are overridden to do nothing, and the owner
 * releases the stream explicitly through CloseBuffer or DisposeBuffer.
 */
namespace SignAPI
{
    public class BufferStream : System.IO.MemoryStream
    {
        # region Constructor
        /// <summary>
        /// Initializes a new instance of the BufferStream class.
        /// One can use this permenantly without need for repeated creation
        /// </summary>
        public BufferStream()
            : base()
        { }

        /// <summary>
        /// Initializes a new instance of the BufferStream class.
        /// Initializes a non-resizable MemoryStream class using the specified 
        /// byte array.
        /// </summary>
        /// <param name="buffer">The unsigned byte values to be added to the
        /// BufferStream.</param>
        public BufferStream(byte[] buffer)
            : base(buffer)
        { }
        #endregion

        #region Overrieds
        /// <summary>
        /// The original virtual Close method cannot be used with this buffer,
        /// because this is a buffer-based stream and multiple usages are expected.
        /// Use 'CloseBuffer()' to close this stream.
        /// </summary>
        public override void Close()
        {
        }

        /// <summary>
        /// Does nothing; use 'DisposeBuffer()' to release the resources.
        /// </summary>
        /// <param name="disposing">True to release managed resources, false 
        /// otherwise.</param>
        protected override void Dispose(bool disposing)
        {
        }
        #endregion

        #region Additions

        /// <summary>
        /// The base implementation of the 'Close()' method of MemoryStream,
        /// use it for particular instruction.
        /// </summary>
        public void CloseBuffer()
        {
            // Calls MemoryStream's Close directly, skipping this class's empty Close override.
            base.Close();
        }

        /// <summary>
        /// The base implementation of the 'Dispose()' method of MemoryStream,
        /// use it for particular instruction.
        /// </summary>
        /// <param name="disposing">True to release managed resources, false 
        /// otherwise.</param>
        public void DisposeBuffer(bool disposing)
        {
            // Goes straight to MemoryStream.Dispose(bool); calling Dispose(bool) on this object
            // would instead run the empty override above.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The base implementation of the 'Dispose()' method of MemoryStream,
        /// use it for particular instruction.
        /// </summary>
        public void DisposeBuffer()
        {
            // Invokes the inherited parameterless Dispose of the base stream.
            base.Dispose();
        }
        #endregion
    }
}
