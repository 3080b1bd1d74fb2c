using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;

using ZALVITRO.Utilities;

using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Магнит (древовидная структура с папками).
    /// </summary>
    [PublicAPI]
    public sealed class MagnetTreeNode
    {
        #region Fields

        /// <summary>
        /// Имя памгнита/папки.
        /// </summary>
        public readonly string Name;



        /// <summary>
        /// Подмагниты (папки).
        /// </summary>
        [NotNull]
        private readonly List<MagnetTreeNode> _subMagnetNodes = new List<MagnetTreeNode>();

        /// <summary>
        /// Пути к файлам в магните/папке.
        /// </summary>
        [NotNull]
        private readonly string[] _filesPaths;

        #endregion

       
        #region Properties

        /// <summary>
        /// ИД соответствующего магнита.
        /// </summary>
        public Guid MagnetId
        { get; private set; }

        /// <summary>
        /// Подмагниты (папки).
        /// </summary>
        [NotNull]
        public IEnumerable<MagnetTreeNode> SubMagnetNodes => _subMagnetNodes;

        /// <summary>
        /// Пути к файлам в магните/папке.
        /// </summary>
        [NotNull]
        public string[] FilesPaths => _filesPaths;

        #endregion

        #region Constructors

        /// <summary>
        /// Hidden files are skipped, and a file whose attributes cannot be read is skipped as well
        /// instead of failing the whole folder.
        /// </summary>
        private MagnetTreeNode(Guid magnetId, [NotNull] string name, [NotNull] string folderPath)
        {
            MagnetId = magnetId;
            Name = name;
            // Only files directly in the folder are listed; subfolders become child nodes through
            // Add.
            _filesPaths = Array.FindAll(Directory.GetFiles(folderPath), x =>
            {
                 try
                 {   return (new FileInfo(x).Attributes & FileAttributes.Hidden) == 0;  }
                 catch
                 {   return false;  }
             });
        }

        /// <summary>
        /// Конструктор экземпляра.
        /// </summary>
        /// <param name="magnetId">ИД магнита.</param>
        /// <param name="name">Имя магнита.</param>
        /// <param name="filesPath">Пути к файлам в магните/папке.</param>
        public MagnetTreeNode(Guid magnetId, string name, [NotNull] IEnumerable<string> filesPath)
        {
            MagnetId = magnetId;
            Name = name;
            // The sequence is copied into an array, so later changes to the caller's collection do
            // not affect this node.
            _filesPaths = filesPath.ToArray();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Подсчитывает количество подпапок, у которых нет ИД в БД. Подсчитывает рекурсивно.
        /// </summary>
        public int CountNodesWithoutId()
            => _subMagnetNodes.Sum(n => n.CountNodesWithoutId() + (n.MagnetId.IsEmpty() ? 1 : 0));

        /// <summary>
        /// Подсчитывает количество файлов во всех папках. Подсчитывает рекурсивно.
        /// </summary>
        public int CountFiles()
            => _filesPaths.Length + _subMagnetNodes.Sum(n => n.CountFiles());

        /// <summary>
        /// Создает из дерева <see cref="MagnetTreeNode"/> копию в БД. И возвращает настоящие ИД.
        /// </summary>
        public bool BuildStructure(Guid groupId, [NotNull] ProgressDialog progress)
        {
            // Returns true if at least one folder was created anywhere below this node, including
            // creations made before a cancel or an error.
            bool ret = false;

            foreach (MagnetTreeNode subNode in _subMagnetNodes)
            {
                if (progress.Canceled)
                    return ret;

                // Nodes that already have an id are not recreated, but their children are still
                // walked, so a second run only fills in what is missing.
                if (subNode.MagnetId.IsEmpty())
                {
                    progress.StepDetail = subNode.Name;
                    // Creates the folder under this node's magnet, so this node must have its id
                    // before its children are processed; the recursion order ensures it.
                    var t = ServiceClient.CreateFolder(subNode.Name, groupId, MagnetId, false, returnExisting: true);
                    if (t == null)
                    {
                        progress.ShowMessageBox(
                                                ResourceStrings.Get("Error.ErrorCreatingFolder"),
                                                false,
                                                null,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                                MessageBoxDefaultButton.Button1);
                        // A failed creation cancels the whole progress, so sibling and parent
                        // loops stop at their next cancel check.
                        progress.Cancel();
                        return ret;
                    }
                    progress.PerformSubStep();

                    ret             = true;
                    // The real id is stored on the node so that the recursive call below creates
                    // the children under the new folder.
                    subNode.MagnetId = t.Id;
                }

                if (subNode.BuildStructure(groupId, progress))
                    ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Создает вложенную древовидную структуру магнитов и папки в них и возвращает созданный путь.
        /// </summary>
        [NotNull]
        public MagnetTreeNode Add(Guid magnetId, [NotNull] string name, [NotNull] string folderPath)
        {
            var node = new MagnetTreeNode(magnetId, name, folderPath);

            _subMagnetNodes.Add(node);

            return node;
        }

        #endregion
    }
}
