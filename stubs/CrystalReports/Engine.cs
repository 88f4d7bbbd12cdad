// Stand-in for the Crystal Reports for .NET report engine (namespace CrystalDecisions.CrystalReports.Engine).
// Plain renderer stand-in: a report keeps a copy of the DataSet given to SetDataSource and the texts and
// heights the code sets on its objects; nothing is drawn, loaded or printed. The .rpt layouts are not read:
// a report class names its non-text objects in its constructor (ReportObjects.Add), any other object name
// the code asks for is a text object, made on first use; sections are made on first use.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();

        public ReportDefinition ReportDefinition
        {
            get { return reportDefinition; }
        }

        /// <summary>The copy of the DataSet last given to SetDataSource (null before).</summary>
        public DataSet DataSource { get; private set; }

        public void SetDataSource(DataSet dataSet)
        {
            // A copy: the callers dispose their DataSet right after binding it.
            DataSource = dataSet.Copy();
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public virtual string FullResourceName { get; set; }
    }

    public class ReportDefinition
    {
        private readonly ReportObjects reportObjects = new ReportObjects();
        private readonly Sections sections = new Sections();

        public ReportObjects ReportObjects
        {
            get { return reportObjects; }
        }

        public Sections Sections
        {
            get { return sections; }
        }
    }

    public class ReportObjects
    {
        private readonly Dictionary<string, ReportObject> objects = new Dictionary<string, ReportObject>();

        public ReportObject this[string name]
        {
            get
            {
                ReportObject reportObject;
                if (!objects.TryGetValue(name, out reportObject))
                {
                    reportObject = new TextObject(name);
                    objects.Add(name, reportObject);
                }
                return reportObject;
            }
        }

        /// <summary>Names an object of the report's layout (used by report classes for non-text objects).</summary>
        public void Add(ReportObject reportObject)
        {
            objects[reportObject.Name] = reportObject;
        }
    }

    public class Sections
    {
        private readonly List<Section> sections = new List<Section>();

        public Section this[int index]
        {
            get
            {
                while (sections.Count <= index)
                {
                    sections.Add(new Section());
                }
                return sections[index];
            }
        }
    }

    public class Section
    {
    }

    public abstract class ReportObject
    {
        protected ReportObject(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class TextObject : ReportObject
    {
        public TextObject(string name)
            : base(name)
        {
        }

        public string Text { get; set; }
    }

    public class FieldObject : ReportObject
    {
        public FieldObject(string name)
            : base(name)
        {
        }

        public int Height { get; set; }
    }
}
