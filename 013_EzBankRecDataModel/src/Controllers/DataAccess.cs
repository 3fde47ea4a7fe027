using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Windows.Forms;
using EzBankRec.DataModel.Models;
using EvtaNex.Common;

namespace EzBankRec.DataModel.Controllers
{
}
