/*
 * Value struct grouping an integer id with four more integer fields; assigning it copies all five.
 */
using System.Windows.Forms;
namespace IXRIRA
{
    struct one_piece
    {
        public int id;
        public int X;
        public int Y;
        public int W;
        public int H;



    }
}
