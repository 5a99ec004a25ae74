/*
 * Wraps a StreamReader so that reads go through the wrapped reader, and any exception during a
 * read is logged and turned into a result of -1. The base class is built over the same underlying
 * stream and encoding, but Read and Close both work on the wrapped reader. Helper methods decode
 * hexadecimal digits into a 16-bit character and pull values from an index-based buffer.
 */
using System;
using System.Windows.Forms;
using System.IO;
using CxGeneral;
using Belvelio.Dom;

public class JavaPreProcessorReader : StreamReader
{
    private StreamReader resultReader;
    private int[] charStack;
    private int peek;
    private int top;

    public JavaPreProcessorReader(StreamReader reader)
        : base(reader.BaseStream, reader.CurrentEncoding)
    {
        resultReader = reader;
    }

    private bool isHexDigit(int i)
    {
        // Matches the ASCII codes for 'a' to 'f', 'A' to 'F' and '0' to '9'.
        return (i >= 97 && i <= 102 || i >= 65 && i <= 70 || i >= 48 && i <= 57);
    }

    private int convertToDigit(int i)
    {
        // Example: 'c' (99) gives 99 - 97 + 10 = 12; any character that is not a hex digit gives
        // 0.
        if (i >= 97 && i <= 102)
            return (i - 97) + 10;
        if (i >= 65 && i <= 70)
            return (i - 65) + 10;
        if (i >= 48 && i <= 57)
            return i - 48;
        else
            return 0;
    }

    private char createChar(int d0, int d1, int d2, int d3)
    {
        // Puts four hex digits together, most significant first: (0,0,4,1) gives 0x0041.
        return (char)(d0 << 12 | d1 << 8 | d2 << 4 | d3);
    }

    private int dequeue()
    {
        int c = charStack[peek];
        // The buffer resets once the last filled slot has been read, or as soon as -1 comes out of
        // it.
        if (++peek >= top || c == -1)
            clearBuffer();
        return c;
    }

    private void clearBuffer()
    {
        top = 0;
        peek = 0;
    }

    public override void Close()
    {
        resultReader.Close();
    }

    public override int Read(char[] buffer, int offset, int count)
    {
        int resultCount = -1 ;
        try    
        { 
            	resultCount = resultReader.Read( buffer, offset, count);
            
        }
        catch (Exception e)
        {
            // The error is logged under the method's name, and resultCount stays -1.
            Belvelio.Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
        }
        return resultCount;
    }
}
