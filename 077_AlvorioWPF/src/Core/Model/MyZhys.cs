// Own code written for the build: the list row of assigned processes (指予工艺) that 046's SyBwView keeps
// beside MyShuaY (LstZhys, LoadSyzm's selection). No part holds it and no caller reads a member of it.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.Core.Model
{
    public class MyZhys : ModelBase
    {
    }
}
