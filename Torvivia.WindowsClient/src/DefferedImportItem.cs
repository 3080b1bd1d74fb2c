/*
 * Pairs a FileImporter.DeferReason with the list of deferred files it applies to; both fields are
 * readonly and set only by the constructor.
 */
using System.Collections.Generic;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient {
    public struct DefferedImportItem {

        public readonly FileImporter.DeferReason DeferReason;
        public readonly IList<IDefferedFile> DefferedFiles;

        public DefferedImportItem(FileImporter.DeferReason deferReason, [NotNull] IList<IDefferedFile> defferedFiles) {
            DeferReason = deferReason;
            DefferedFiles = defferedFiles;
        }

    }
}
