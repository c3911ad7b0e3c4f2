using System;

namespace IPToUSB
{
    /// <summary>
    /// Width and height ratio kept as two integers, with no reduction applied here.
    /// </summary>
    public struct AspectRatio
    {
        public int widthRatio;
        public int heightRatio;
    }

    /// <summary>
    /// Values are implicit and run upward from MW_STATUS_SUCCESS = 0, so PENDING is 1 and
    /// INVALID_ARG is 7. Inserting or reordering a member shifts every later numeric code.
    /// </summary>
    public enum MW_STATUS_ENUM
    {
        MW_STATUS_SUCCESS = 0,
        MW_STATUS_PENDING,
        MW_STATUS_TIMEOUT,
        MW_STATUS_INTERRUPTED,
        MW_STATUS_TRY_AGAIN,
        MW_STATUS_NOT_IMPLEMENTED,
        MW_STATUS_UNKNOWN_ERROR,
        MW_STATUS_INVALID_ARG,                /* Invalid argument value or number of arguments */
        MW_STATUS_NO_MEMORY,                  /* Resource is exhausted */
        MW_STATUS_UNSUPPORTED,                /* Unsupported request */
        MW_STATUS_FILE_BUSY,                  /* File is in use */
        MW_STATUS_DEVICE_BUSY,                /* Device is in use */
        MW_STATUS_DEVICE_LOST,                /* HW/SW device has been lost */
        MW_STATUS_IO_FAILED,                  /* I/O operation is failed */
        MW_STATUS_READ_FAILED,                /* Unable to read */
        MW_STATUS_WRITE_FAILED,               /* Unable to write */
        MW_STATUS_NOT_EXIST,                  /* File or node does not exist */
        MW_STATUS_TOO_MANY,                   /* Too many or too long */
        MW_STATUS_TOO_LARGE,                  /* Too large */
        MW_STATUS_OVERFLOW,
        MW_STATUS_UNDERFLOW,
        MW_STATUS_FORMAT_ERROR,               /* Invalid format or conversion error */
        MW_STATUS_FILE_EXISTS,                /* File or node already exists */
        MW_STATUS_FILE_TYPE_ERROR,            /* not a file or invalid file type */
        MW_STATUS_DEVICE_TYPE_ERROR,          /* not a device or invalid device type */
        MW_STATUS_IS_DIRECTORY,               /* Target is a directory */
        MW_STATUS_READ_ONLY,                  /* Read only access */
        MW_STATUS_RANGE_ERROR,                /* value is out of range */
        MW_STATUS_BROKEN_PIPE,                /* / fifo/pipe error */
        MW_STATUS_NO_SPACE,                   /* No space in resource */
        MW_STATUS_NOT_DIRECTORY,              /* Target is not a directory */
        MW_STATUS_NOT_PERMITTED,              /* Operation not permitted */
        MW_STATUS_BAD_ADDRESS,                /* Invalid memory access */
        MW_STATUS_SEEK_ERROR,                 /* Failed to seek in file */
        MW_STATUS_CROSS_DEVICE_LINK,          /* Operation not permitted across device */
        MW_STATUS_NOT_INITIALIED,             /* not initialized yet */
        MW_STATUS_AUTH_FAILED,                /* Authentication failed */
        MW_STATUS_NOT_LOGGED_IN,              /* Not logged in */
        MW_STATUS_WRONG_STATE,                /* Invalid state for request */
        MW_STATUS_MISMATCH,                   /* Mismatch in value */
        MW_STATUS_VERIFY_FAILED,              /* Verification failed */
        MW_STATUS_CONSTRAINT_VIOLATION,       /* Condition set for operation is not met */
        MW_STATUS_CANCELED,                   /* Requested operation has been canceled */
        MW_STATUS_IN_PROGRESS,                /* Requested operation is in progress */
        MW_STATUS_CONN_REFUSED,               /* Connection refused */
        MW_STATUS_CONN_RESET,                 /* Connection reset */
        MW_STATUS_ADDR_IN_USE,                /* Address is in use */
        MW_STATUS_NO_RESPONSE,                /* Target not responding */
        MW_STATUS_INFO_CHANGED,               /* Information has been changed */
        MW_STATUS_INVALID_DATA,               /* Invalid data specified */
        MW_STATUS_NEED_MORE_DATA,             /* More data expected */
        MW_STATUS_NO_BUFFER,                  /* Required buffer is not available */
        MW_STATUS_BUFFER_TOO_SMALL,           /* Buffer is not large enough */
        MW_STATUS_BUFFER_IS_EMPTY,            /* Buffer is empty */
        MW_STATUS_BUFFER_IS_FULL,             /* Buffer is filled up */
        /// <summary>
        /// Alias that shares value 7 with MW_STATUS_INVALID_ARG, so equality checks cannot tell the
        /// two apart. ToString on that value may return either name.
        /// </summary>
        progError = MW_STATUS_INVALID_ARG
    };
}
