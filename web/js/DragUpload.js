// DragUpload(id, onload): each file dropped on the element with that id is read as a data URL, and onload(e, file)
// runs for it with the reader as `this` (this.result holds the data URL).
function DragUpload(id, onload) {
    $(document).on('dragover', '#' + id, function (e) {
        e.preventDefault();
    }).on('drop', '#' + id, function (e) {
        e.preventDefault();
        $.each(e.originalEvent.dataTransfer.files, function (i, file) {
            var reader = new FileReader();
            reader.onload = function (event) { onload.call(reader, event, file); };
            reader.readAsDataURL(file);
        });
    });
}
